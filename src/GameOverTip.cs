/*
 * Drives one game-over tip panel in two modes. Show2 shows the player's head, a fixed tank icon
 * and a message with red highlights, and its button only closes the panel. Show3 hides the tank
 * and shows the offline message instead; its button closes the panel, logs an analytics flow step
 * and raises the game-over event with the go-offline choice. Both clear the button's runtime
 * listeners first, so earlier calls leave no handler behind.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverTip : MonoBehaviour {

    public Image headImg;
    public Image tankImg;

    public Text tipTxt;
    public Text tipTxtGoOffline;
    public Button goBt;
    public Text gobtTxt;
    public GameObject rewardLevelObj;

    public void Show2() {

        tipTxt.gameObject.SetActive(true);
        tipTxtGoOffline.gameObject.SetActive(false);

        headImg.sprite = Resources.Load<Sprite>(PlayerInfoSystem.MyHeadSp.Value);


        tankImg.gameObject.SetActive(true);
        tankImg.sprite = SimpleLoader.LoadTankIcon("2005");

        // The format string gets two red opening tags and two closing tags, filling placeholders
        // zero to three.
        tipTxt.text = string.Format(MainMenuUICtrl.getContentTxt("244"), "<color=#FF0000FF>", "</color>", "<color=#FF0000FF>", "</color>");

        goBt.onClick.RemoveAllListeners();
        goBt.onClick.AddListener(() => {
            gameObject.SetActive(false);
        });
        gobtTxt.text = MainMenuUICtrl.getContentTxt("243");
    }

    public void Show3() {

        tipTxt.gameObject.SetActive(false);
        tipTxtGoOffline.gameObject.SetActive(true);

        headImg.sprite = Resources.Load<Sprite>(PlayerInfoSystem.MyHeadSp.Value);


        tankImg.gameObject.SetActive(false);


        tipTxtGoOffline.text = MainMenuUICtrl.getContentTxt("245");

        goBt.onClick.RemoveAllListeners();
        goBt.onClick.AddListener(() => {
            // GameCtrl loads scene 5 for gotoOffline once the contexts are cleared; a LoadScene(5)
            // here as well loaded it twice.
            gameObject.SetActive(false);



            FlowAnalytics.Instance.GA_EVENT_GAME_FLOW("m");
            GameEvent.evtGameOver.Invoke(GameOverOperationType.gotoOffline);

        });
        gobtTxt.text = MainMenuUICtrl.getContentTxt("250");
    }
}
