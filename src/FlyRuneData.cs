/// <summary>
/// Flight rune settings built on ActionRuneDataBase: type, speed, distance, count, chain speed and
/// division speed. All are set at construction and can be changed later through setters.
/// </summary>
[System.Serializable]
public class FlyRuneData : ActionRuneDataBase{
	private int type;
	private float speed;
	private float distance;
	private int count;
    private float chainSpeed;
    private float divisionSpeed;

    /// <summary>
    /// Parameter order differs from field order: chainSpeed and divisionSpeed come before distance
    /// and count, so positional calls must follow this signature rather than the field list.
    /// </summary>
    public FlyRuneData(int id, int type,float speed, float chainSpeed, float divisionSpeed, float distance, int count) :
        base(id){
		this.type = type;
		this.speed = speed;
		this.distance = distance;
		this.count = count;
        this.chainSpeed = chainSpeed;
        this.divisionSpeed = divisionSpeed;
    }

	public int Type { get { return type; } set { type = value; } }
	public float Speed { get { return speed; } set { speed = value; } }
	public float Distance { get { return distance; } set { distance = value; } }
	public int Count { get { return count; } set { count = value; } }
    public float ChainSpeed { get { return chainSpeed; } set { chainSpeed = value; } }
    public float DivisionSpeed { get { return divisionSpeed; } set { divisionSpeed = value; } }
}
