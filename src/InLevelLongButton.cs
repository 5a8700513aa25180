/*
 * Wraps the ButtonUp and ButtonDown children of the given transform as a 280 by 70 button that
 * runs the supplied callback on tap. Disabling it gives the up face a colour-effect shader with a
 * dark grey emission, and enabling it restores the plain UI shader.
 */
using UnityEngine;

namespace QuavaVan {
public class InLevelLongButton : SimpleRectButtonBase {
	const int IN_LEVEL_LONG_BUTTON_WIDTH = 280;
	const int IN_LEVEL_LONG_BUTTON_HEIGHT = 70;
    /// <summary>
    /// Called on every tap with no null check, so the constructor needs a non-null action.
    /// </summary>
    System.Action act;
    public InLevelLongButton(Transform trans, System.Action act)
            : base(trans.Find("ButtonUp"), trans.Find("ButtonDown"), IN_LEVEL_LONG_BUTTON_WIDTH, IN_LEVEL_LONG_BUTTON_HEIGHT)
        {
            this.act = act;
		}

		public override void OnTap() {
			act();
		}

		public override void OnPress() {
			MonoBasicLevel.levelManager.levelHud.AddNotAttackableTouchTimes(0);
		}

    public override void OnEnable()
    {
        base.OnEnable();
		this._upButton.GetComponent<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side UI Vertex Lit");
    }

    public override void OnDisable()
    {
        base.OnDisable();
		this._upButton.GetComponent<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side Vertex Lit UI With Color Effect");
		// Emission is 50/255 on each colour channel, with alpha 0.
		this._upButton.GetComponent<MeshRenderer>().material.SetColor("_Emission", new Color(50f/255,50f/255,50f/255,(float)0));
    }
}}
