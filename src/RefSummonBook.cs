/*
 * Serializable summon book row, filled by RefSummonBookList from the refSummonBook JSON asset.
 */
using System;

[Serializable]
public class RefSummonBook
{
    public int id;

    public int bookId;

    public string bookName;

    public string bookIcon;

    public string bookDesc;

    public int bookBuyType;

    public int bookBuyValue;

    public int bookIsBuy;

    public string bookReward;

    public string bookDrop;
}
