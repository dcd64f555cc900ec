/*
 * Activates objects chosen from its arrays when the scene starts, either by the current level
 * wrapped over the array length or at random.
 */
using UnityEngine;

public class HideBylvl : MonoBehaviour {
    public GameObject[] mat;
    public bool bylvl = true,mat_by_random;
    public int plus = 0;
    public int onmat;
    public bool obj_by_lvl;
    public GameObject[] obj;

    // Use this for initialization
    void Start()
    {

        // Example: inlevel 7 with three entries activates index 1.
        if(bylvl)
            mat[((GameManager.me.inlevel) % mat.Length)].SetActive(true);

        if(mat_by_random)
            mat[UnityEngine.Random.Range(0, mat.Length)].SetActive(true);

        if(obj_by_lvl)
            obj[((GameManager.me.inlevel) % obj.Length)].SetActive(true);
    }

    /// <summary>
    /// Swaps each element with one at a strictly lower index, since the integer Random.Range
    /// excludes i.
    /// </summary>
    public static void ShuffleArray<T>(T[] arr)
    {
        for (int i = arr.Length - 1; i > 0; i--)
        {
            int r = UnityEngine.Random.Range(0, i);
            T tmp = arr[i];
            arr[i] = arr[r];
            arr[r] = tmp;
        }
    }

    // Update is called once per frame
    void Update () {
	
	}
}
