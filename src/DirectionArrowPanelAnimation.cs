using UnityEngine;

public class DirectionArrowPanelAnimation : MonoBehaviour {
    public bool StartAnimation,ToLeft;
    public float offset;
    public float AnimationSpeed = 1f;
	void FixedUpdate()
    {
        if(StartAnimation)
        {
            // Moved on by the step's time, so the reset below holds; at speed 2 and time 7s offset
            // is about 4, or -4 when ToLeft.
            float step = Time.deltaTime * AnimationSpeed;
            if(ToLeft)
            {
                step *= -1;
            }
            offset += step;
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(offset, GetComponent<Renderer>().material.mainTextureOffset.y);
            if(offset >= 10 || offset <= -10)
            {
                offset = 0;
            }
        }
    }
}
