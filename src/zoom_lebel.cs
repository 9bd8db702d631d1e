/*
 * Shows the slider's zoom factor as a label such as 3x, with the maximum derived from the equipped
 * gun's zoom, or from 31 when no gun model is returned.
 */
using UnityEngine;

public class zoom_lebel : MonoBehaviour {
    int max_zoom_value;

    public UISlider slider_script;
    public UILabel label_of_zoom;

    // Use this for initialization
    void Start()
    {
        int max, min;
        GunsModel model = Singleton<WeaponsController>.Instance.GetGunModel();
        if (model != null)
        {
           max = (int)Singleton<WeaponsController>.Instance.GetGunModel().GetGunZoom();
        }
        else
        {
            max = 31;
        }
        max = max / 31;
        min = 40 + (max - 1) * 3;
        int steps = 60 - min;
        steps = steps / 3;
        // Worked example: 31/31 = 1, min = 40, steps = (60 - 40) / 3 = 6, result 3 - 6 + 6 = 3.
        max_zoom_value = 3 - steps + 6;

    }
    // Update is called once per frame
    void Update()
    {			
        float zoom_value;
       
        // The slider value from 0 to 1 maps linearly onto 1 to max_zoom_value: at 0.5 with a
        // maximum of 3 it gives 2, shown as 2x with the x colored red.
        zoom_value = 1 + slider_script.value * (max_zoom_value - 1);
        label_of_zoom.text = zoom_value.ToString("0") + "[FF0000]x[-]";
        
    }
    
}
