/// <summary>
/// Main-menu controller; only its static part is here: localized texts and the flags the
/// battle and results screens leave for the menu.
/// </summary>
public class MainMenuUICtrl
{
    /// <summary>Christmas event mode: map 4 and no grass props.</summary>
    public static bool isChristmasModle;
    public static bool isHaveShowLockAni;
    public static bool isShowLockAni;
    public static bool isShowUpgradePage;

    /// <summary>
    /// The text of an id in the current language, as TipsCtrl reads it; empty when the id or
    /// its column has no text.
    /// </summary>
    public static string getContentTxt(string contentID)
    {
        TextConfigure text = MyInfoData.getTextConfigure(contentID);
        string str = null;
        if (text != null)
        {
            switch (GlobalPersistanceData.GetCurrentLanguage())
            {
                case Language.CNSimple: str = text.CNSimple; break;
                case Language.CNTrad: str = text.CNTrad; break;
                case Language.English: str = text.English; break;
                case Language.Japanese: str = text.Japanese; break;
                case Language.German: str = text.German; break;
                case Language.Swedish: str = text.Swedish; break;
                case Language.Danish: str = text.Danish; break;
                case Language.Thai: str = text.Thai; break;
                case Language.Korean: str = text.Korean; break;
                case Language.Arabic: str = text.Arabic; break;
                case Language.Portuguese: str = text.Portuguese; break;
                case Language.French: str = text.French; break;
                case Language.Russian: str = text.Russian; break;
            }
        }
        return str ?? string.Empty;
    }
}
