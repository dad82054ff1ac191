using UnityEngine;

public class ShingEffect : MonoBehaviour
{
    UISprite mSprite;
    public float rate;
	// Use this for initialization
	void Start () {
        mSprite = GetComponent<UISprite>();
	}

    Color temp = Color.white;
	// Update is called once per frame
	void Update () {
        // Alpha goes from 0 to 1 and back, one full cycle taking 2 divided by rate seconds.
        temp.a = Mathf.PingPong(Time.time * rate, 1);
        mSprite.color = temp;
	}
}
