using UnityEngine;

public class DirectionArrowPanelAnimation : MonoBehaviour {
    public bool StartAnimation,ToLeft;
    public float offset;
    public float AnimationSpeed = 1f;
	void FixedUpdate()
    {
        if(StartAnimation)
        {
            // Derived from Time.time, not accumulated, so the reset below is overwritten next
            // step; at speed 2 and time 7s offset is 14, or -14 when ToLeft.
            offset = Time.time * AnimationSpeed;
            if(ToLeft)
            {
                offset *= -1;
            }
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(offset, GetComponent<Renderer>().material.mainTextureOffset.y);
            if(offset >= 10 || offset <= -10)
            {
                offset = 0;
            }
        }
    }
}
