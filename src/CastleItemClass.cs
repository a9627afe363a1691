/// <summary>
/// The castle gate's values.
/// </summary>
public class CastleItemClass
{
	public float attackValue = 30f;
}
