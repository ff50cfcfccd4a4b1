/*
 * Builds one player's end-of-battle summary from a PlayerPrivateData and a finishing rank. It
 * copies identity, the hero icon, skill and rune ids and kill stats, then computes sortNum so the
 * top three ranks order first.
 */
using UnityEngine;

/// <summary>
/// 战斗结算的玩家数据结构
/// </summary>
public class BattleResultInfo
{
    public string userId;
    public string roleName;
    public int heroId;
    public string heroIcon;
    public int skill1Id;
    public int skill2Id;
    public int skill3Id;
    public string runeSkill1;
    public string runeSkill2;
    public string runeSkill3;
    public int skillTfId;
    public int battleRank;
    public int battleScore;
    public int battleKillNum;
    public int battleBeKillNum;
    public int battleAssistNum;
    public int battleAchieve;
    public string battleAchieveIcon;
    public PlayerPrivateData _ppData;

    /// <summary>
    /// Ordering key: a rank bonus plus score, kills and assists, minus deaths.
    /// </summary>
    public int sortNum;

    public BattleResultInfo(int _battleRank, PlayerPrivateData _data)
    {
        _ppData = _data;
        roleName = _data.NickName;
        userId = _data.PlayerID;
        heroId = _data.HeroID;
        if (BaseRefDataSingleton<RefHeroList>.Instance.GetRefHeroByHeroId(heroId) != null)
            heroIcon = BaseRefDataSingleton<RefHeroList>.Instance.GetRefHeroByHeroId(heroId).heroIcon;

        // With fewer than three skill ids, every skill field stays 0. skillTfId is filled only
        // when the list has exactly four entries, so five or more leave it at 0.
        if (_data.SkillIDList.Count >= 3)
        {
            skill1Id = _data.SkillIDList[0];
            skill2Id = _data.SkillIDList[1];
            skill3Id = _data.SkillIDList[2];
            if (_data.SkillIDList.Count == 4)
            {
                skillTfId = _data.SkillIDList[3];
            }
        }

        // With fewer than three rune ids, the rune fields stay null.
        if (_data.RuneSkillIDList.Count >= 3)
        {
            runeSkill1 = _data.RuneSkillIDList[0];
            DebugGame.Log(runeSkill1, DebugColor.Blue);
            runeSkill2 = _data.RuneSkillIDList[1];
            DebugGame.Log(runeSkill2, DebugColor.Blue);
            runeSkill3 = _data.RuneSkillIDList[2];
            DebugGame.Log(runeSkill3, DebugColor.Blue);
        }

        battleRank = _battleRank;
        battleScore = (int)_data.PlayerScore;
        // ScoreArray is read as kills, deaths and assists at indexes 0 to 2, so it must hold at
        // least three entries.
        battleKillNum = _data.ScoreArray[0];
        battleBeKillNum = _data.ScoreArray[1];
        battleAssistNum = _data.ScoreArray[2];

        //排序次数
        switch (_battleRank)
        {
            case 1:
                sortNum = 3000000;
                break;
            case 2:
                sortNum = 2000000;
                break;
            case 3:
                sortNum = 1000000;
                break;
            default:
                break;
        }
        // Ranks 1 to 3 add 3,000,000, 2,000,000 and 1,000,000, and any other rank adds 0. Example:
        // rank 2 with score 150, 5 kills, 3 assists and 2 deaths gives 2,000,000 + 150 + 5 + 3 - 2
        // = 2,000,156.
        sortNum = sortNum + battleScore + battleKillNum + battleAssistNum - battleBeKillNum;

    }

}
