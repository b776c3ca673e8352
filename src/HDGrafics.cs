/*
 * Links a UI Toggle to graphics. With ParaBotones off, the toggle's state enables or disables the
 * shared post-processing behaviour every frame; with it on, the toggle shows or hides MiGo.
 * Nothing happens until the behaviour is found through PostProParaTodos.MiPostStatic.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.PostProcessing;

public class HDGrafics : MonoBehaviour {
    public Toggle MiToggle;
    public PostProcessingBehaviour MiBehaviour;
    public bool ParaBotones;
    public GameObject MiGo;
    public bool UnaVez;
	void Start () {
	
	}

	void Update () {
        if(MiToggle == null) {
            if (GetComponent<Toggle>() != null) {
                MiToggle = GetComponent<Toggle>();
            }
        }
        if (MiBehaviour == null) {
            if(PostProParaTodos.MiPostStatic != null) {
                MiBehaviour = PostProParaTodos.MiPostStatic.GetComponent<PostProcessingBehaviour>();
            }
        }

        if (MiBehaviour != null) {
            if (ParaBotones != true) {
                if (MiBehaviour != null) {
                    MiBehaviour.enabled = MiToggle.isOn;
                }
            }
            else if (ParaBotones == true) {
                if (MiGo != null) {
                    // UnaVez holds the last applied state, so SetActive runs only when the toggle
                    // changes; since it starts false, a toggle that begins on activates MiGo on
                    // the first frame.
                    if (UnaVez != MiToggle.isOn) {
                        MiGo.SetActive(MiToggle.isOn);
                        UnaVez = MiToggle.isOn;
                    }
                }
            }
        }
    }
}
