/// <summary>
/// Scene component holding a points count, which tests expect startGame to zero.
/// </summary>
[System.Serializable]
public class MouseControl : UnityEngine.MonoBehaviour
{
    public int points;
}
