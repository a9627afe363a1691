/*
 * Fills a preview area with one copy of each distinct enemy in the current wave while the troop
 * selection screen is shown. On enable it clears two GlobalVar flags and loads a wave prefab, but
 * only mode 0 builds the preview; modes 1 to 3 load wave 59 without building it. On disable the
 * name list is reset and every spawned child is destroyed, so the next enable starts empty.
 */
using UnityEngine;

public class selectTroopBg : MonoBehaviour
{
    public CharecterBaseScript KuLouA0;
    public CharecterBaseScript KuLouA1;
    public CharecterBaseScript KuLouB0;
    public CharecterBaseScript KuLouB1;
    public CharecterBaseScript KuLouB2;
    public CharecterBaseScript KuLouB3;
    public CharecterBaseScript KuLouB4;
    public CharecterBaseScript KuLouB5;
    public CharecterBaseScript KuLouC0;
    public CharecterBaseScript KuLouC1;
    public CharecterBaseScript KuLouC2;
    public CharecterBaseScript KuLouC3;
    public CharecterBaseScript KuLouC4;
    public CharecterBaseScript KuLouC5;
    public CharecterBaseScript KuLouC6;
    public CharecterBaseScript KuLouC7;
    public CharecterBaseScript KuLouH0;
    public CharecterBaseScript KuLouH1;
    public CharecterBaseScript KuLouH2;
    public CharecterBaseScript KuLouI0;
    public CharecterBaseScript KuLouI1;
    public CharecterBaseScript KuLouI2;
    public CharecterBaseScript KuLouI3;
    public CharecterBaseScript KuLouL0;
    public CharecterBaseScript KuLouL1;
    public CharecterBaseScript QiShi;
    public CharecterBaseScript BianFu;
    public CharecterBaseScript GuaiWu;

    GameObject noWave;

    void OnEnable()
    {
        GlobalVar.isable = false;
        GlobalVar.isSwin = false;
        if (GlobalVar.NowMode == 1)
        {
            noWave = (GameObject)Resources.Load("Wave/wave" + 59);
        }
        else if (GlobalVar.NowMode == 2 || GlobalVar.NowMode == 3)
        {
            noWave = (GameObject)Resources.Load("Wave/wave" + 59);

        }
        else if (GlobalVar.NowMode == 0)
        {
            noWave = (GameObject)Resources.Load("Wave/wave" + GlobalVar.nowWave);
            creat();
        }

    }

    /// <summary>
    /// Comma-separated names of enemies already spawned, used to skip repeats.
    /// </summary>
    string t = string.Empty;

    void OnDisable()
    {
        t = string.Empty;
        foreach (Transform temp in transform)
        {
            Destroy(temp.gameObject);
        }
    }


    void creat()
    {
        foreach (Transform temp in noWave.transform)
        {
            foreach (Transform temp1 in temp)
            {
                // The check is a substring search. A name that occurs anywhere in the list, even
                // as part of a longer name, is skipped.
                if (t.IndexOf(temp1.gameObject.name) == -1)
                {
                    t += temp1.name + ",";
                    GameObject newOBJ = (GameObject)Object.Instantiate(temp1.gameObject);
                    newOBJ.transform.parent = transform;
                    float tempX = Random.Range(-0.34f, -0.168f);
                    // x and y are random within small ranges, and z is ten times y. For example, y
                    // of -0.3 gives z of -3, so depth follows height.
                    newOBJ.transform.localPosition = new Vector3(Random.Range(0.14f, 0.28f), tempX, tempX * 10);
                    newOBJ.transform.localScale = new Vector3(0.0260078f, 0.05208334f, 1);

                    CharecterBaseScript newOBJScript = (CharecterBaseScript)newOBJ.GetComponent("CharecterBaseScript");
                    newOBJScript.h = 5;
                }
            }
        }
    }


}
