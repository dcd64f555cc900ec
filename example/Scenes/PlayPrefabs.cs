// The playable prefabs that GameManager's car/perso/weapon lists point at (Stuff.iam).
using UnityEngine;

public static partial class Scenes
{
    static GameObject PlayPrefab(string model, int i)
    {
        return Host.CreatePrefab(model);
    }
}
