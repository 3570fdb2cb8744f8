/*
 * Builds the game-over message by picking a localized format string from skill count and rank. It
 * fills the first placeholder with a random percentage wrapped in a rich-text color tag. Branches
 * are tried in order, so the first matching range wins.
 */
using UnityEngine;

public class GetTip  {

    /// <summary>
    /// Percentages are a base plus Random.Range(0,100)*0.1, rounded to one decimal, so a base of 90
    /// gives 90.0 to 99.9. Rank 1 with 25 skills takes the first branch, rank 2 with 12 skills
    /// takes the rank 2-3 branch, and rank 8 with 12 skills takes the 10-15 skill branch.
    /// </summary>
    public static string GetOGameOverTip(int rank, int skillCount)
    {
        //如果吃过的技能点的数量大于20 ，视为数据黑客，得分超过90%
        string percent = string.Empty;
        string format = string.Empty;
        if (skillCount > 20)
        {
            format = MainMenuUICtrl.getContentTxt("128");
            // Whole numbers only here: 90 plus 0 to 9, giving 90% to 99%.
            percent = (90 + Random.Range(0, 10)).ToString() + "%";//congratulation
        }
        else if(rank == 1)  //No.1
        {
            format = MainMenuUICtrl.getContentTxt("129");
            double number = System.Math.Round((90 + Random.Range(0, 100) * 0.1f),1);
            percent = number.ToString() + "%";
        }
        else if(skillCount >= 15  && skillCount <= 20) // >= 15 skill
        {
            format = MainMenuUICtrl.getContentTxt("130");//impressive
            double number = System.Math.Round((70 + Random.Range(0, 100) * 0.1f),1);
            percent = number.ToString() + "%";
        }
        else if (rank >= 2 &&  rank <= 3)
        {
            format = MainMenuUICtrl.getContentTxt("129");
            double number = System.Math.Round((80 + Random.Range(0, 100) * 0.1f), 1);
            percent = number.ToString() + "%";

        }else if(skillCount >= 10 && skillCount <= 15)
        {
            format = MainMenuUICtrl.getContentTxt("132");
            double number = System.Math.Round((50 + Random.Range(0, 100) * 0.1f),1);
            percent = number.ToString() + "%";
        }
        else if(skillCount >= 5 && skillCount <= 10)
        {
            format = MainMenuUICtrl.getContentTxt("133");
            double number = System.Math.Round((30 + Random.Range(0, 100) * 0.1f),1);
            percent = number.ToString() + "%";
        }
        else if (rank >= 4 && rank <= 5)
        {
            format = MainMenuUICtrl.getContentTxt("129");
            double number = System.Math.Round((70 + Random.Range(0, 100) * 0.1f),1);
            percent = number.ToString() + "%";
        }
        else if (rank >=6 && rank <= 10)
        {
            format = MainMenuUICtrl.getContentTxt("129");
            double number = System.Math.Round((40 + Random.Range(0, 100) * 0.1f),1);
            percent = number.ToString() + "%";
        }
        else if (rank >= 11 && rank <= 15) // top 11-15
        {
            format = MainMenuUICtrl.getContentTxt("129");
            double number = System.Math.Round((40 + Random.Range(0, 100) * 0.1f),1);
            percent = number.ToString() + "%";
        }
        else if (skillCount >= 1 && skillCount <= 5) // range 1-5
        { 
            format = MainMenuUICtrl.getContentTxt("134");
            double number = System.Math.Round((10 + Random.Range(0, 100) * 0.1f),1);
            percent = number.ToString() + "%";
        }
        else
        {
            // Reached with zero or negative skills and a rank outside 1-15. Index ranges 0-29,
            // 30-59 and 60-99 give 30%, 30% and 40% chances across three formats.
            int index = Random.Range(0, 100);
            if(index <30)
            {
                format = MainMenuUICtrl.getContentTxt("135");
                double number = System.Math.Round((10 + Random.Range(0, 100) * 0.1f),1);
                percent = number.ToString() + "%";
            }else  if(index < 60)
            {
                format = MainMenuUICtrl.getContentTxt("136");
                double number = System.Math.Round((10 + Random.Range(0, 100) * 0.1f),1);
                percent = number.ToString() + "%";
            }else
            {
                format = MainMenuUICtrl.getContentTxt("137");
                double number = System.Math.Round((10 + Random.Range(0, 100) * 0.1f),1);
                percent = number.ToString() + "%";
            }
        }
        // The format needs a {0} placeholder for the colored percentage; a higher placeholder
        // index would make string.Format throw.
        return string.Format(format, "<color=#F4831CFF>" + percent + "</color>");
    }
}
