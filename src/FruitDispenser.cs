[System.Serializable]
public class FruitDispenser : UnityEngine.MonoBehaviour
{
    public bool pause;
    public virtual void setparams()
    {
        // Puts the dispenser back to a new round's state; pausing is all the state it holds here.
        pause = false;
    }
}
