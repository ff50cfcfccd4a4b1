/*
 * Holds the UI references both lottery windows share: the wheel object they rotate, six prize
 * labels with captions, the Play, Return and replay buttons with captions, the running-total label
 * and the tip texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class WndNewLotteryMono : BaseMono
{
    public GameObject objLottery;

    public Text txtReward_1;
    public Text txtReward_2;
    public Text txtReward_3;
    public Text txtReward_4;
    public Text txtReward_5;
    public Text txtReward_6;

    public GameObject btnPlay;
    public Text txtPlay_Language;

    public GameObject btnReturn;
    public Text txtReturn_Language;

    public Text txtAddCurrency;//增加的游戏货币

    public GameObject btnPlayOnce;
    public Text txtPlayOnce_Language;//再来一次

    public Text txtReward1_Language;
    public Text txtReward2_Language;
    public Text txtReward3_Language;
    public Text txtReward4_Language;
    public Text txtReward5_Language;
    public Text txtReward6_Language;
    public Text txtTips_1_Language;//增加总额
    public Text txtTips_2_Language;//将有额外奖励
    public Text txtTipsNum;
}
