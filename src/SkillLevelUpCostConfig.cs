/*
 * A serializable pair of skill level and coin cost, both stored as strings.
 */
using UnityEngine;
using System;

[System.Serializable]
public class SkillLevelUpCostConfig
{
    public string SkillLevel;
    public string CoinCost;
}
