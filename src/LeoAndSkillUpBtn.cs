/*
 * On an NGUI click, instantiates the upgrade prefab and sets its initType to this button's ttpye.
 */
using UnityEngine;

public class LeoAndSkillUpBtn : MonoBehaviour {
	public GameObject theobj;


	private TitLeoAndSkillUpgrade trgt;
	public int ttpye;


	void Start () {
	}


	void OnClick()
	{
		GameObject trg = (GameObject)Instantiate(theobj);
		trgt = (TitLeoAndSkillUpgrade)trg.GetComponent("TitLeoAndSkillUpgrade");
		trgt.initType = ttpye;
	}
}
