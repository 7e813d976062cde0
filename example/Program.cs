// Does the engine's part: builds the scene, calls Awake and then startGame as the start button would, and
// runs fixed frames, pausing and resuming once, until the countdown has ended the game.
UnityEngine.GameObject player = new UnityEngine.GameObject("Player");
Timer timer = player.AddComponent<Timer>();
player.AddComponent<MouseControl>();
new UnityEngine.GameObject("FruitDispenser").AddComponent<FruitDispenser>();
timer.showTimeLeft = true;
timer.timeAvailable = 3;
timer.Awake();
timer.startGame();
for (int frame = 1; !timer.end; frame++)
{
    if (frame == 4)
    {
        timer.setpause();
    }
    if (frame == 8)
    {
        timer.unpause();
    }
    UnityEngine.Time.deltaTime = 0.25f * UnityEngine.Time.timeScale;
    UnityEngine.Time.time += UnityEngine.Time.deltaTime;
    timer.Update();
    System.Console.WriteLine(timer.curStrTime);
}
