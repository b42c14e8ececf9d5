/*
 * Tweens tweenTarget's color over 0.2 seconds according to the progress bar value. Start falls
 * back to this object's own UIProgressBar when none is assigned.
 */
using UnityEngine;

public class TargetBar : MonoBehaviour {
    public Color safeColor;
    public Color warningColor;
    public Color dangerousColor;
    public float safeLevel = 0.7f;
    public float dangerousLevel = 0.4f;
    public GameObject tweenTarget;
    public UIProgressBar progressBar;

    public void OnBloodChange(){
        float curValue = progressBar.value;
        // Values above safeLevel count as safe, and values above dangerousLevel as warning.
        // Exactly 0.7 is a warning and exactly 0.4 is dangerous with the defaults.
        if(curValue > safeLevel){
            UpdateColor(safeColor);
        }else if(curValue <= safeLevel && curValue > dangerousLevel){
            UpdateColor(warningColor);
        }else{
            UpdateColor(dangerousColor);
        }
    }

    void Start(){
        if(progressBar == null){
            progressBar = GetComponent<UIProgressBar>();
        }
    }

    private void UpdateColor(Color c)
    {
        TweenColor tc = TweenColor.Begin(tweenTarget, 0.2f, c);
    }
}
