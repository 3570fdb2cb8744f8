/*
 * Serializable so Unity can save these fields as editable data.
 */
using UnityEngine;

[System.Serializable]
public class UpSkillImageClass {

    //技能的中文名字(如：频率)
    public string skillName;

	//技能因本关提升的小箭头值
	public Sprite upSkillImage;

    // 技能编号（如：1：频率，2：弹速，3：威力，4：装弹）
    public string id;
}
