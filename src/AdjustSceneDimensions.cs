/*
 * Fits the floor object to the startup wizard's grid toggle and its chosen width and length, once
 * at start and again whenever updateSceneDimensions is called or sent.
 */
using UnityEngine;

public class AdjustSceneDimensions : MonoBehaviour
{
	void Start () 
	{
        updateSceneDimensions();
    }
	
	void Update ()
	{	
	}

    public void updateSceneDimensions()
    {
        if (StartupWizard.toggle10x10)
        {
            transform.renderer.material = Configuration.grid10x10Material;
        }
        else if (StartupWizard.toggle20x20)
        {
            transform.renderer.material = Configuration.grid20x20Material;
        }

        if (StartupWizard.getWidthSliderValue() != 0)
        {
            // Width 3 and length 4 give a scale of 30 by 40 and a texture tiling of 3 by 4.
            transform.localScale = new Vector3(StartupWizard.getWidthSliderValue() * 10f, transform.localScale.y, StartupWizard.getLengthSliderValue() * 10f);
            transform.renderer.material.mainTextureScale = new Vector2(StartupWizard.getWidthSliderValue(), StartupWizard.getLengthSliderValue());
        }
    }
}
