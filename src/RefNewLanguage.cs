/// <summary>
/// One localized string per language field, keyed by itemId for RefLanguageList.GetNewLanguage.
/// </summary>
[System.Serializable]
public class RefNewLanguage
{
    public int itemId;
    public string chinese;
    public string english;
    public string chinese2;
}
