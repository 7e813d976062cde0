using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Xunit;

public class TimerTests
{
    /// <summary>
    /// Records each message it receives in arrival order, formatting TimerD's value with the
    /// invariant culture so the expected strings hold on any locale.
    /// </summary>
    public class Receiver : MonoBehaviour
    {
        public List<string> messages = new List<string>();
        public void TimerD(float time)
        {
            messages.Add("TimerD " + time.ToString(CultureInfo.InvariantCulture));
        }
        public void AllmostEndTimeRing()
        {
            messages.Add("AllmostEndTimeRing");
        }
        public void _EndLevel()
        {
            messages.Add("_EndLevel");
        }
    }

    private Timer timer;
    private MouseControl mouse;
    private FruitDispenser dispenser;

    // The scene as the game has it, loaded by the engine at time zero.
    public TimerTests()
    {
        Time.time = 0;
        // GameObject.Find returns the newest object of a name, so objects left by earlier tests
        // never shadow these.
        GameObject player = new GameObject("Player");
        timer = player.AddComponent<Timer>();
        mouse = player.AddComponent<MouseControl>();
        dispenser = new GameObject("FruitDispenser").AddComponent<FruitDispenser>();
        timer.Awake();
    }

    /// <summary>
    /// Scales the step by timeScale as the engine does, so while paused even a 100-second step
    /// barely moves Time.time.
    /// </summary>
    private void Frame(float step)
    {
        Time.deltaTime = step * Time.timeScale;
        Time.time += Time.deltaTime;
        timer.Update();
    }

    [Fact]
    public void StartGameResetsTheRoundAndCountsUp()
    {
        mouse.enabled = false;
        mouse.points = 7;
        dispenser.pause = true;
        timer.startGame();
        // 75.456 seconds shows as 01:15:45: one minute, 15 seconds, 45 hundredths.
        Frame(75.456f);
        Assert.Equal(0, mouse.points);
        Assert.True(mouse.enabled);
        Assert.False(dispenser.pause);
        Assert.True(timer.run);
        Assert.Equal("01:15:45", timer.curStrTime);
    }

    [Fact]
    public void EndTimerKeepsTheFirstFinish()
    {
        timer.startGame();
        Frame(75.456f);
        timer.EndTimer();
        Frame(10);
        timer.EndTimer();
        Frame(10);
        Assert.False(timer.run);
        Assert.Equal(75.456f, timer.endTime, 3);
        Assert.Equal("01:15:45", timer.curStrTime);
    }

    [Fact]
    public void PauseFreezesTheTimeAndResumeSkipsThePausedSpan()
    {
        timer.startGame();
        Frame(1);
        timer.setpause();
        Assert.True(dispenser.pause);
        Assert.True(Time.timeScale < 0.001f);
        string shown = timer.curStrTime;
        for (int i = 0; i < 5; i++)
        {
            Frame(100);
            Assert.Equal(shown, timer.curStrTime);
        }
        timer.unpause();
        Frame(1);
        Assert.False(dispenser.pause);
        // One second before the pause plus one after; the paused 100-second frames add nothing.
        Assert.Equal(2, timer.curTime, 3);

        timer.setpause();
        timer.Awake();
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void CountdownWarnsOnceEachRoundAndEndsTheGameAtZero()
    {
        Receiver receiver = timer.gameObject.AddComponent<Receiver>();
        timer.showTimeLeft = true;
        timer.timeAvailable = 1;
        // Two rounds check that startGame re-arms the one-time warning.
        for (int round = 0; round < 2; round++)
        {
            receiver.messages.Clear();
            timer.startGame();
            for (int i = 0; i < 5; i++)
            {
                Frame(0.25f);
            }
            Assert.Equal(new[] { "TimerD 0.75", "TimerD 0.5", "TimerD 0.25", "AllmostEndTimeRing", "TimerD 0", "_EndLevel" }, receiver.messages);
            Assert.False(mouse.enabled);
            Assert.True(dispenser.pause);
        }
    }
}
