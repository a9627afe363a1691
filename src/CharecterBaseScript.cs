using UnityEngine;
using System.Collections;

/// <summary>
/// A fighting unit. h is its state: 0 idle, 1 / -1 walking right / left, 3 acting, 4 dead, 5 posed,
/// 20 Wild Attack, 21 using an item. myZY is its side, "S" or "E".
/// </summary>
public class CharecterBaseScript : MonoBehaviour
{
	public int h;
	public float LiveValue;
	public float AttackValue;
	public string PvPNo;
	public string myZY = "S";
	public float reach = 3f;

	// The life the opponent reports for this unit.
	public void OdoBeattack(float live)
	{
		LiveValue = live;
	}

	public void OdoDeath()
	{
		h = 4;
		Destroy(gameObject, 1f);
	}

	public void doBehit(bool send)
	{
		if(audio != null)
		{
			audio.Play();
		}
		if(send)
		{
			PvP.sendMBeHit(PvPNo);
		}
	}

	/// <summary>
	/// Turns to the nearest living unit of the other side and attacks it when within reach.
	/// </summary>
	public void trycatchemeny()
	{
		CharecterBaseScript near = null;
		foreach(CharecterBaseScript temp in PvP.ChatManage.Values)
		{
			if(temp.myZY != myZY && temp.h != 4 && (near == null || distance(temp) < distance(near)))
			{
				near = temp;
			}
		}
		if(near == null)
		{
			h = 0;
			return;
		}
		float face = near.transform.position.x < transform.position.x ? -1f : 1f;
		transform.localScale = new Vector3(System.Math.Abs(transform.localScale.x) * face, transform.localScale.y, transform.localScale.z);
		h = distance(near) <= reach ? 3 : 0;
	}

	float distance(CharecterBaseScript other)
	{
		return System.Math.Abs(other.transform.position.x - transform.position.x);
	}

	public IEnumerator soundFlag(string sound, float delay)
	{
		yield return new WaitForSeconds(delay);
		NGUITools.PlaySound((AudioClip)Resources.Load("Sound/" + sound));
	}
}
