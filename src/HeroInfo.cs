/// <summary>
/// Describes one hero: its id, a user id, a creation timestamp, a skin id and the RefHero looked up
/// by hero id from the RefHeroList singleton. Both constructors and ReSetInfo repeat that lookup
/// after setting heroId. The two-argument constructor uses the hero id as the skin id and leaves
/// userId at 0. ReSetInfo reads the UserId, HeroId, Created and HeroSkinId JSON fields before
/// assigning any of them, and none of these members sets SortNum.
/// </summary>
public class HeroInfo
{
    public int heroId;          //英雄ID
    public int userId;          //UserId,这个是生命石获得的当时的玩家的id，其他人获得不重新赋值
    public int created;         //生命石获得的时间（时间戳）
    public int heroSkinId;      //英雄时装Id
    public RefHero refHero;
    public int SortNum;
    public HeroInfo(int _heroId, int _userId, int _created, int _heroSkinId)
    {
        heroId = _heroId;
        userId = _userId;
        created = _created;
        heroSkinId = _heroSkinId;
        refHero = BaseRefDataSingleton<RefHeroList>.Instance.GetRefHeroByHeroId(_heroId);
    }

    public HeroInfo(int _heroId, int _created)
    {
        heroId = _heroId;
        created = _created;
        heroSkinId = _heroId;
        refHero = BaseRefDataSingleton<RefHeroList>.Instance.GetRefHeroByHeroId(_heroId);
    }

    public void ReSetInfo(JsonValue _json)
    {
        int _userId = _json.Get("UserId").GetInt();
        int _heroId = _json.Get("HeroId").GetInt();
        int _created = _json.Get("Created").GetInt();
        int _heroSkinId = _json.Get("HeroSkinId").GetInt();

        heroId = _heroId;
        userId = _userId;
        created = _created;
        heroSkinId = _heroSkinId;
        refHero = BaseRefDataSingleton<RefHeroList>.Instance.GetRefHeroByHeroId(heroId);
    }
}
