/*
 * Shows and hides a hit overlay, flickering its alpha through a CP_UI_Alpha component and widening
 * it to the screen aspect.
 */
using UnityEngine;

public class UI_Attack_Hit : BaseBehaviour {

	private float  		animTime;
	private float x_scale = 1;
	private float y_scale = 1;

	
	public UI_Attack_Hit() {
	}

    public override void Initialize()
    {
    }
	
	void Start () {
        this.gameObject.SetActive(false);	
        x_scale = Screen.width / 800f;
        y_scale = Screen.height / 480f;

        // Scales width by aspect relative to 800x480: at 1920x1080, y_scale is 2.25 and wscale is
        // 1920/1800, about 1.07.
        float wscale = Screen.width / (y_scale * 800f);
        Vector3 localScale = gameObject.transform.localScale;
        localScale.x *= wscale;
        gameObject.transform.localScale = localScale;

    }
	
	void Update () {
	}
	
	void LateUpdate (){
		if (animTime > 0){
		}
	}
	
	public void Play(float time) {
		this.gameObject.SetActive(true);
		// Requires a CP_UI_Alpha component on this object.
		this.gameObject.GetComponent<CP_UI_Alpha>().PlayFlickerAlpha( time );
	}
	
	public void Stop() {
		this.gameObject.SetActive(false);
	}
	
	public void Show() {
		this.gameObject.SetActive(true);
		// Like Play, with a fixed flicker time of 100.
		this.gameObject.GetComponent<CP_UI_Alpha>().PlayFlickerAlpha( 100 );
	}


}
