/*
 * Turns rune skill data into a SkillMain by handing it to one of four parsers chosen by skill
 * type. A single shared instance, created on first access, holds the parsers, which the
 * constructor builds once. Each parse runs with the current culture switched to the invariant
 * culture, and the previous culture is put back afterwards.
 */
using System.Globalization;

public class ParseRuneSkill
{
    private static ParseRuneSkill _instance;

    public ParseRuneSkill()
    {
        Fly = new ParseRune_Fly();
        Area = new ParseRune_Area();
        Appoint = new ParseRune_Appoint();
        Special = new ParseRune_Special();
    }

    public static ParseRuneSkill Instance
    {
        get
        {
            // Created lazily on first access; every later access returns the same object and the
            // same parsers.
            if (_instance == null)
            {
                _instance = new ParseRuneSkill();
            }
            return _instance;
        }
    }

    public ParseRune_Fly Fly;
    public ParseRune_Area Area;
    public ParseRune_Appoint Appoint;
    public ParseRune_Special Special;

    /// <summary>
    /// Returns null for any skill type outside the four handled cases.
    /// </summary>
    public SkillMain ParseRune(string ownerId, RuneSkillData runeSkillData)
    {
        SkillMain main = null;
        // The sub skill scripts join their values with commas, so numbers are written in the
        // invariant culture's format, whatever the phone's language.
        CultureInfo culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

        switch (runeSkillData.SkillType)
        {
            case RuneSkillType.Ball:
                main = Fly.GetSkillMain(ownerId, runeSkillData);
                break;
            case RuneSkillType.Area:
                main = Area.GetSkillMain(ownerId, runeSkillData);
                break;
            case RuneSkillType.Appoint:
                main = Appoint.GetSkillMain(ownerId, runeSkillData);
                break;
            case RuneSkillType.Special:
                main = Special.GetSkillMain(ownerId, runeSkillData);
                break;
            default:
                break;
        }
        // Puts back the culture saved above, so code outside this call keeps using the user's
        // number format.
        CultureInfo.CurrentCulture = culture;

        return main;
    }


}
