/*
 * Holds one dated reward entry with its kind, amount and claim status; the parameterless
 * constructor defaults to today, none, zero and DontFinish.
 */
using System;

/// <summary>
/// 签到奖励
/// </summary>
public class SignAward
{
	public System.DateTime datetime;
	public AwardTypeEnum awardType;
	public int awardNum;
	public ReciveStatuType recieveType;
	public SignAward()
	{
		datetime = System.DateTime.Today;
		awardType = AwardTypeEnum.none;
		awardNum = 0;
		recieveType = ReciveStatuType.DontFinish;
	}
	/// <summary>
	/// Stores each argument as given, without checking the amount or date.
	/// </summary>
	public SignAward(System.DateTime datetime,AwardTypeEnum awardType,int awardNum,ReciveStatuType recieveType)
	{
		this.datetime = datetime;
		this.awardType = awardType;
		this.awardNum = awardNum;
		this.recieveType = recieveType;
	}

}
