// The level scene (Level1 and the other LevelTable names), as the Unity project holds it.
using UnityEngine;

public static partial class Scenes
{
    [Scene("Level1")]
    static void LevelPlaceholder()
    {
        Add<CheckGameManager>(Go("CheckGameManager"));
        Camera(new Vector3(0, 1, -10));
    }
}
