/// <summary>
/// The sentences of one dialogue, typed out by the MonologueManager one after another.
/// </summary>
[System.Serializable]
public class Dialogue
{
    public string[] sentences;
}
