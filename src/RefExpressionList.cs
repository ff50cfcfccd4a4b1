/*
 * Expression table from the "Expression_List" asset. Add parses a JSON array of RefExpression rows
 * and appends them to refList, InitLogout clears the list, and GetExpressionByExpressionId
 * searches it.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

public class RefExpressionList : BaseRefDataSingleton<RefExpressionList>
{

    public List<RefExpression> refList = new List<RefExpression>();

    public void InitLogout()
    {
        this.refList.Clear();
    }

    protected override string AssetPath
    {
        get { return "Expression_List"; }
    }

    protected override void Add(string dt)
    {
        RefExpression[] expressionArray = JsonConvert.DeserializeObject<RefExpression[]>(dt);
        this.refList.AddRange(expressionArray);
    }

    /// <summary>
    /// Compares the argument with each row's itemId and returns the first match. Returns null when
    /// none matches, including on an empty list.
    /// </summary>
    public RefExpression GetExpressionByExpressionId(int _expressionId)
    {
        for (int index = 0; index < this.refList.Count; ++index)
        {
            if (this.refList[index].itemId == _expressionId)
                return this.refList[index];
        }
        return null;
    }    
}

/// <summary>
/// Expression row with display text, icon, a quality number and per-currency prices.
/// </summary>
[System.Serializable]
public class RefExpression
{
    public int itemId;
    public string displayName;
    public string description;
    public string iconName;
    public VirtualCurrencyPrices virtualCurrencyPrices;
    public int quality;
}
