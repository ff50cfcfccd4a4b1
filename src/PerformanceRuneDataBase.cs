/// <summary>
/// Base for performance rune data: an Id and six float Add* modifiers, all zero until set through
/// properties. Unlike ActionRuneDataBase it has only the implicit parameterless constructor, and it
/// exposes AddDistance where ActionRuneDataBase has AddDis.
/// </summary>
public class PerformanceRuneDataBase {
	protected int id;
	protected float addDamage;
	protected float addCritical;
	protected float addScale;
	protected float addDistance;
	protected float addSpeed;
	protected float addCooldown;

	public int Id { get { return id; } set { id = value; } }

	public float AddDamage { get { return addDamage; } set { addDamage = value; } }
	public float AddCritical { get { return addCritical; } set { addCritical = value; } }
	public float AddScale { get { return addScale; } set { addScale = value; } }
	public float AddDistance { get { return addDistance; } set { addDistance = value; } }
	public float AddSpeed { get { return addSpeed; } set { addSpeed = value; } }
	public float AddCooldown { get { return addCooldown; } set { addCooldown = value; } }
}
