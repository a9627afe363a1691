using UnityEngine;

/// <summary>
/// Holds the castle gate, whose attack is sent to the PvP opponent.
/// </summary>
public class CastleManager : MonoBehaviour
{
	public static CastleItemClass CastleGate = new CastleItemClass();
}
