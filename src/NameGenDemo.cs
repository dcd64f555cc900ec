/*
 * Fills this object's Text with 50 random names from the NameGenerator on nameGenObject when the
 * scene starts; each name is preceded by a newline, so the text begins with an empty line.
 */
using UnityEngine;
using UnityEngine.UI;
using Lexic;

public class NameGenDemo : MonoBehaviour {
    public GameObject nameGenObject;
    private Text txt;
    private NameGenerator namegen;

    // Use this for initialization
    void Start () {
        txt = GetComponent<Text>();
        namegen = nameGenObject.GetComponent<NameGenerator>();
        string names = string.Empty;
        for (int i = 0; i < 50; i++)
        {
            names += "\n" + namegen.GetNextRandomName();
        }
        txt.text = names;
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
