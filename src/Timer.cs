/// <summary>
/// Measures a round's elapsed time from startTime and, when showTimeLeft is set, counts down from
/// timeAvailable, writing it as minutes:seconds:hundredths into curStrTime each frame. startGame
/// resets the MouseControl points, unpauses and calls setparams on the FruitDispenser, then calls
/// RunTimer. When the countdown reaches zero, Update calls EndGame, which disables input, stops the
/// clock through EndTimer, pauses the dispenser and sends _EndLevel.
/// </summary>
[System.Serializable]
public class Timer : UnityEngine.MonoBehaviour
{
    public bool run;
    public bool end;
    public bool showTimeLeft;
    public float timeAvailable;
    public bool timeEnd;
    public float startTime;
    public float endTime;
    public float curTime;
    public string curStrTime;
    public bool pause;
    public bool pausez;
    public UnityEngine.GUIText guiTimer;
    public bool AlmostEndTimeBool;
    public virtual void Awake()
    {
        UnityEngine.Time.timeScale = 1;
    }

    public virtual void PauseTimer(bool paused)
    {
        pause = paused;
    }

    public virtual void EndTimer()
    {
        // Repeated calls do nothing, so endTime keeps the first stop time.
        if (end)
        {
            return;
        }
        
        run = false;
        end = true;
        endTime = UnityEngine.Time.time;
        curTime = endTime - startTime;
        int minutes = (int)(curTime / 60);
        int seconds = (int)(curTime % 60);
        // The third field is hundredths, so a curTime of 75.37 formats as 01:15:37.
        int fraction = (int)(curTime * 100 % 100);
        curStrTime = System.String.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);
    }

    public virtual void setpause()
    {
        ((FruitDispenser)UnityEngine.GameObject.Find("FruitDispenser").GetComponent(typeof(FruitDispenser))).pause = true;
        PauseTimer(true);
        // Time.time and Time.deltaTime both scale with timeScale, so the startTime shift in Update
        // still keeps elapsed time frozen.
        UnityEngine.Time.timeScale = 0.0001f;
    }

    public virtual void unpause()
    {
        ((FruitDispenser)UnityEngine.GameObject.Find("FruitDispenser").GetComponent(typeof(FruitDispenser))).pause = false;
        PauseTimer(false);
        UnityEngine.Time.timeScale = 1;
    }

    public virtual void startGame()
    {
        ((MouseControl)GetComponent(typeof(MouseControl))).enabled = true;
        ((MouseControl)GetComponent(typeof(MouseControl))).points = 0;
        ((FruitDispenser)UnityEngine.GameObject.Find("FruitDispenser").GetComponent(typeof(FruitDispenser))).pause = false;
        ((FruitDispenser)UnityEngine.GameObject.Find("FruitDispenser").GetComponent(typeof(FruitDispenser))).setparams();
        PauseTimer(false);
        UnityEngine.Time.timeScale = 1;
        RunTimer();
    }

    public virtual void EndGame()
    {
        ((MouseControl)GetComponent(typeof(MouseControl))).enabled = false;
        UnityEngine.Debug.Log("FINITO ");
        EndTimer();
        ((FruitDispenser)UnityEngine.GameObject.Find("FruitDispenser").GetComponent(typeof(FruitDispenser))).pause = true;
        this.SendMessage("_EndLevel");
    }

    public virtual void RunTimer()
    {
        run = true;
        end = false;
        timeEnd = false;
        AlmostEndTimeBool = false;
        // Both elapsed and remaining time are measured from this value.
        startTime = UnityEngine.Time.time;
    }

    public virtual void AllmostEndTime()
    {
        this.SendMessage("AllmostEndTimeRing");
    }

    public Timer()
    {
        // Starting with end true makes EndTimer a no-op until RunTimer has run.
        end = true;
        timeAvailable = 120;
    }

    public virtual void Update()
    {
        if (pause)
        {
            // Moving startTime forward by each frame's delta keeps curTime unchanged while paused;
            // the display string is not refreshed.
            startTime += UnityEngine.Time.deltaTime;
            return;
        }
        
        if (run)
        {
            curTime = UnityEngine.Time.time - startTime;
        }
        else
        {
            // After EndTimer, this gives the final elapsed time.
            curTime = endTime - startTime;
        }
        
        float dispTime = curTime;
        if (showTimeLeft && !timeEnd && run)
        {
            dispTime = timeAvailable - curTime;
            this.SendMessage("TimerD", dispTime);
            // Fires once per run, half a second before zero; RunTimer clears the flag.
            if (!AlmostEndTimeBool && dispTime < 0.5f)
            {
                AlmostEndTimeBool = true;
                AllmostEndTime();
            }            
            
            if (dispTime <= 0)
            {
                // Setting timeEnd stops this branch from running on later frames.
                this.timeEnd = true;
                dispTime = 0;
                EndGame();
            }
        }
        
        // dispTime is clamped to 0 at expiry, so the string reads 00:00:00.
        int minutes = (int)(dispTime / 60);
        int seconds = (int)(dispTime % 60);
        int fraction = (int)(dispTime * 100 % 100);
        curStrTime = System.String.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);
    }

    public virtual void Main()
    { }
}
