/// <summary>
/// Per-rune flight performance settings layered on PerformanceRuneDataBase: a check-layer string
/// plus four ints. The constructor fills those five fields but not the inherited Id or Add*
/// modifiers. Those are assigned later through their setters, or stay 0.
/// </summary>
[System.Serializable]
public class FlyPerformanceRuneData : PerformanceRuneDataBase {
	private string checkLayer;
	private int type;
	private int count;
	private int frequency;
	private int acrossCount;

	public FlyPerformanceRuneData(string checkLayer ,int type, int count, int frequency, int acrossCount){
		this.checkLayer = checkLayer;
		this.type = type;
		this.count = count;
		this.frequency = frequency;
		this.acrossCount = acrossCount;
	}

	public int Type { get { return type; } set { type = value; } }
	public int Count { get { return count; } set { count = value; } }
	public string CheckLayer { get { return checkLayer; } set { checkLayer = value; } }
	public int Frequency { get { return frequency; } set { frequency = value; } }
	public int AcrossCount { get { return acrossCount; } set { acrossCount = value; } }
}
