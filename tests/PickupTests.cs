/*
 * Tests pickups, dialogue, locks, goals and doors, some inside the loaded scene 1 and some in
 * scenes built by hand. The scene 1 tests walk the player forward with Input.Hold and count frames
 * until it reaches a cup or a trigger. The hand-built tests assign fields, call Activate and move
 * physics bodies into triggers. A destroyed object is detected by comparing it with null after the
 * frame that removes it.
 */
using UnityEngine;
using Xunit;
using static Program;

public class PickupTests : SceneTest
{
    [Fact]
    public void WalkingIntoRamenCupsCountsThem()
    {
        // Scene 1 has a ramen cup ahead of the player, and 40 frames of walking forward reach it.
        Engine.Load(1);
        CollectableScript cup = Object.FindObjectOfType<CollectableScript>();
        Input.Hold("Vertical=1");
        Frames(40);
        Assert.True(cup == null);
        Assert.Equal(1, GameManager.singleton.collectedRamen);
        // The counter and its shadow copy both show the new total.
        Assert.Equal("1", GameManager.singleton.counterText.text);
        Assert.Equal("1", GameManager.singleton.counterTextShadow.text);
        // Thirty more frames of walking reach a second cup.
        Frames(30);
        Assert.Equal("2", GameManager.singleton.counterText.text);
    }

    [Fact]
    public void DialogueTriggerPlaysTheVoiceAndStartsTheDialogueOnce()
    {
        Engine.Load(1);
        VoicesManager voices = Make("Voices").AddComponent<VoicesManager>();
        voices._myAudio = voices.gameObject.AddComponent<AudioSource>();
        voices._RenVoices = new[] { new AudioClip(), new AudioClip() };
        // This trigger has no voice set and a line of "...", and calling it directly must play no
        // audio.
        DialogueTrigger silent = Make("Silent").AddComponent<DialogueTrigger>();
        silent.CharacterLine = 2;
        silent.dialogue = new Dialogue { sentences = new[] { "..." } };
        // The talking trigger sits at z 1.5, on the walking path, and fires only once.
        DialogueTrigger talk = Trigger<DialogueTrigger>("Talk", 0, 1, 1.5f);
        talk.CharacterVoice = 1;
        talk.CharacterLine = 2;
        talk._onlyonce = true;
        talk.dialogue = new Dialogue { sentences = new[] { "Hi" } };
        GameObject second = Make("Voices2");
        second.AddComponent<VoicesManager>();
        Activate();
        // Activating a second VoicesManager destroys it at once, so the first stays the only
        // instance.
        Assert.True(second == null);
        Frames(1);
        silent.TriggerDialogue();
        Assert.False(voices._myAudio.isPlaying);
        Input.Hold("Vertical=1");
        Frames(20);
        // After the player walks into it, the one-shot trigger is gone, voice 1 is loaded on the
        // audio source and the box shows "Hi".
        Assert.True(talk == null);
        Assert.Same(voices._RenVoices[1], voices._myAudio.clip);
        Assert.Equal("Hi", Object.FindObjectOfType<MonologueManager>().dialogueText.text);
    }

    [Fact]
    public void MonologueTypesEachSentenceThenClosesTheBox()
    {
        Engine.Load(1);
        string[] sentences = Object.FindObjectOfType<MonologueTrigger>().dialogue.sentences;
        MonologueManager monologue = Object.FindObjectOfType<MonologueManager>();
        Frames(1);
        Assert.True(monologue.TextGUI.activeSelf);
        Frames(12);
        // After 13 frames, 1 to 5 characters are typed. xUnit's StartsWith takes the expected
        // start first, so this checks that the first sentence starts with the typed text.
        Assert.InRange(monologue.dialogueText.text.Length, 1, 5);
        Assert.StartsWith(monologue.dialogueText.text, sentences[0]);
        Assert.Equal(monologue.dialogueText.text, monologue.dialogueTextShadow.text);
        // By frame 223 the first sentence is complete. Thirty frames later the second sentence is
        // being typed, and 240 frames after that the box is closed.
        Frames(210);
        Assert.Equal(sentences[0], monologue.dialogueText.text);
        Frames(30);
        Assert.StartsWith(monologue.dialogueText.text, sentences[1]);
        Frames(240);
        Assert.False(monologue.TextGUI.activeSelf);

        // A trigger that starts before its manager in the scene still shows the dialogue.
        Object.Destroy(monologue);
        MonologueTrigger early = Make("Early").AddComponent<MonologueTrigger>();
        early._directly = true;
        early.dialogue = new Dialogue { sentences = sentences };
        // The late manager reuses the old manager's UI objects, so the box checked below is the
        // same one.
        MonologueManager late = Make("Late").AddComponent<MonologueManager>();
        late.dialogueText = monologue.dialogueText;
        late.dialogueTextShadow = monologue.dialogueTextShadow;
        late.TextGUI = monologue.TextGUI;
        Activate();
        Frames(1);
        Assert.True(late.TextGUI.activeSelf);
    }

    [Fact]
    public void LocksOpenOnlyForTheirKeyWithAnEffect()
    {
        Manager();
        LockScript lockScript = Trigger<LockScript>("Lock", 5, 0, 0);
        lockScript.myKey = "Key";
        GameObject stone = Body("Stone", 5, 0, 0.5f);
        Activate();
        // A stone is not the lock's key, so the lock and the stone both remain.
        Frames(1);
        Assert.True(lockScript != null && stone != null);
        GameObject key = Body("Key", 5, 0, -0.5f);
        Activate();
        Frames(1);
        // The matching key destroys both the lock and the key, and spawns Effect0 at the lock's x
        // of 5.
        Assert.True(lockScript == null && key == null);
        Assert.Equal(5, GameObject.Find("Effect0(Clone)").transform.position.x);

        PuzzleObjectScript puzzle = Trigger<PuzzleObjectScript>("Puzzle", -5, 0, 0);
        puzzle.myKey = "Key";
        GameObject price = puzzle.myPrice = Make("Price", active: false);
        // A body named "Key(Clone)" still opens a puzzle whose key is "Key".
        Body("Key(Clone)", -5, 0, 0);
        Activate();
        Frames(1);
        Assert.True(puzzle == null && price.activeSelf);
    }

    [Fact]
    public void BatteriesShowTrophiesThenShrimpsThenVictory()
    {
        GameManager manager = Manager();
        GoalScript goal = Trigger<GoalScript>("Goal", 0, 0, 0);
        goal._trophies = new GameObject[12];
        for (int i = 0; i < 12; i++)
        {
            goal._trophies[i] = Make("Trophy", active: false);
        }
        goal.ShrimpSpoops = Make("Shrimps", active: false);
        goal.FreezeObject = Make("Freeze", active: false);
        GameObject rock = Body("Rock", 0, 0, 0);
        Activate();
        Frames(1);
        // A rock is not a battery, so no trophy shows.
        Assert.True(rock != null && !goal._trophies[2].activeSelf);
        for (int i = 1; i <= 10; i++)
        {
            GameObject battery = Body("Battery", 0, 0, 0);
            Activate();
            Frames(1);
            // Battery i is consumed and shows trophy i + 1, so the first battery lights
            // _trophies[2]. The shrimps appear from the eighth battery and the freeze object on
            // the tenth.
            Assert.True(battery == null && goal._trophies[i + 1].activeSelf);
            Assert.Equal(i >= 8, goal.ShrimpSpoops.activeSelf);
            Assert.Equal(i >= 10, goal.FreezeObject.activeSelf);
        }
        // After the tenth battery, the music plays track 0.
        Assert.True(manager.myMusic.isPlaying);
        Assert.Same(manager.tracks[0], manager.myMusic.clip);
    }

    [Fact]
    public void PlayerActivatesObjectsAndOthersActivateAtStart()
    {
        GameObject player = Player(0, 0, -3);
        ActivateObject activator = Trigger<ActivateObject>("Activator", 0, 0, 0);
        activator._activationObject = Make("Hidden", active: false);
        StartActivateObjects starter = Make("Starter").AddComponent<StartActivateObjects>();
        starter._activationObjects = new[] { Make("A", active: false), Make("B", active: false) };
        Activate();
        Frames(1);
        // The starter turns on both of its objects in the first frame, while the activator waits
        // because the player is at z -3.
        Assert.True(starter._activationObjects[0].activeSelf && starter._activationObjects[1].activeSelf);
        Assert.False(activator._activationObject.activeSelf);
        // Once the player stands in the activator, the hidden object shows and the activator
        // destroys itself.
        player.transform.position = Vector3.zero;
        Frames(1);
        Assert.True(activator._activationObject.activeSelf && activator == null);
    }

    [Fact]
    public void ThrownObjectPowersTheAutomatedDoors()
    {
        GameObject player = Player(0, 0, 0);
        E1_FreeezerDoors doors = Doors();
        AutomatedDoors automated = Trigger<AutomatedDoors>("Sensor", 0, 0, 0);
        automated.myDoors = doors;
        Trigger<ImpactObjects>("Impact", 10, 0, 0).myDoors = automated;
        Activate();
        // Without power, the sensor ignores the player standing in it for 10 frames, and the doors
        // stay shut at x -1.
        Frames(10);
        Assert.Equal(0, doors.mode);
        Assert.Equal(-1, doors.Door1.position.x);
        player.transform.position = new Vector3(0, 0, -3);
        // A body tagged "Object" dropped into the impact trigger at x 10 powers the sensor.
        Body("Can", 10, 0, 0).tag = "Object";
        Activate();
        Frames(1);
        Assert.True(automated.functional);
        player.transform.position = Vector3.zero;
        // With power, the player stepping in opens the doors, and after 40 frames Door2 is near
        // its open x of 3.
        Frames(40);
        Assert.Equal(1, doors.mode);
        Assert.Equal(3, doors.Door2.position.x, 1);
        // Stepping out brings mode back to 0 within one frame.
        player.transform.position = new Vector3(0, 0, -3);
        Frames(1);
        Assert.Equal(0, doors.mode);
    }
}
