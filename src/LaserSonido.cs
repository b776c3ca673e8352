/*
 * Repeats the beam sound while the line is shown and stops it when the line is hidden.
 */
using UnityEngine;

[ExecuteInEditMode]
public class LaserSonido : MonoBehaviour {

    public LineRenderer Miline;
    public AudioSource MiAudio;
    public LineRenderer MilineStatic;
    public AudioSource MiAudioStatic;
    public bool una;

    public float Cool;
    public float SinCool;
    public float micooldown;

    // Use this for initialization
    void Start () {
        
        // GetComponentInParent checks this object itself before its parents.
        Miline=GetComponentInParent<LineRenderer>();
        MiAudio = GetComponent<AudioSource>();
        MilineStatic = Miline;
        MiAudioStatic = MiAudio;

    }
	
	void FixedUpdate () {

        if (Miline.enabled)
        {
            // SinCool holds the time of the last play and Cool the wait. Both start at 0, so the
            // first play is immediate; with micooldown 0.3 it then repeats every 0.3 s.
            if(Time.time>= Cool+SinCool)
            {
                MiAudio.PlayOneShot(MiAudio.clip);

                Cool = micooldown;
                
                SinCool = Time.time;

            }
        }
        else
        {
            MiAudio.Stop();
        }


    }
}
