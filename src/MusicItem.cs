/// <summary>
/// Pairs a numeric id with an audio clip; it holds no logic of its own.
/// </summary>
public class MusicItem
{

    public long id;

    public UnityEngine.AudioClip auidoClip;  

}
