/// <summary>
/// Base for rune data keyed by an id set in the constructor. The six Add* float modifiers start at
/// 0 and change only through their setters. FlyRuneData derives from it and passes its id through.
/// </summary>
public class ActionRuneDataBase {
	

	protected int id;
	protected float addDamage;
	protected float addCritical;
	protected float addScale;
	protected float addDis;
	protected float addSpeed;
	protected float addCooldown;

	/// <summary>
	/// There is no parameterless constructor, so every subclass must pass an id to base.
	/// </summary>
	public ActionRuneDataBase(int id){
		this.id = id;
	}

	public int Id { get { return id; } set { id = value; } }

	public float AddDamage { get { return addDamage; } set { addDamage = value; } }
	public float AddCritical { get { return addCritical; } set { addCritical = value; } }
	public float AddScale { get { return addScale; } set { addScale = value; } }
	public float AddDis { get { return addDis; } set { addDis = value; } }
	public float AddSpeed { get { return addSpeed; } set { addSpeed = value; } }
	public float AddCooldown { get { return addCooldown; } set { addCooldown = value; } }
}
