using UnityEngine;

//For Debug purposes :)
public class GetLevelData : MonoBehaviour
{
    /// <summary>
    /// These fields are only for inspecting level data in the Inspector. This class has no
    /// behaviour of its own.
    /// </summary>
    public LevelData LevelsData;
    public bool show;
}
