/*
 * Serializable pair of an int id and an int type, both set by the constructor and exposed through
 * plain get/set properties.
 */
using Newtonsoft.Json;

[System.Serializable]
public class ElementRuneData {
	private int id;
	private int type;
	public ElementRuneData (int id, int type)
	{
		this.id = id;
		this.type = type;
	}
	public int Id { get { return id; } set { id = value; } }
	public int Type { get { return type; } set { type = value; } }
}
