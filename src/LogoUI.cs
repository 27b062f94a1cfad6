/*
 * Plays the logo intro: fades the logo in, holds it for about a second, fades it out, then asks
 * GameMain to switch to the Title scene.
 */
using UnityEngine;

public class LogoUI : MonoBehaviour {
	
	public MeshRenderer		meshLogo;

    bool bStart = false;
    bool bIdle = false;
    bool bEnd = false;
    bool bSound = false;

	Color colorLogo;

  	float fAniSpd;
    float fLogoTimer;
	
	void Awake(){
		// The logo starts invisible so the fade-in begins from zero alpha.
		colorLogo = meshLogo.material.color;
		colorLogo.a = 0.0f;
        meshLogo.material.color = colorLogo;
        fAniSpd = 0.005f;

    }

	// Use this for initialization
	void Start () {
		bStart = true;
	}
	
	// Update is called once per frame
	void Update () {

        Color color;

        if (bStart){

            color = meshLogo.material.color;

            fLogoTimer += Time.deltaTime;
            // Alpha only rises once 0.1 seconds have built up on the timer.
            if (fLogoTimer > 0.1f) {

                color.a += fAniSpd;
                meshLogo.material.color = color;

                if(bSound == false){
                    bSound = true;
                }
            }

            if (color.a >= 1f){

                bStart = false;
                fLogoTimer = 0.0f;
                colorLogo.a = 1f;
                meshLogo.material.color = color;
                bIdle = true;

            }

            // The step grows by 0.0002 each fade-in frame, so after n frames it is 0.005 + 0.0002n
            // and the fade speeds up.
            fAniSpd += 0.0002f;
        }

        if(bIdle){

            fLogoTimer += Time.deltaTime;
            if(fLogoTimer > 1f){
                fLogoTimer = 0.0f;
                bIdle = false;
                bEnd = true;

            }
            
        }

        if (bEnd)
        {
			
            fLogoTimer += Time.deltaTime;
			
            color = meshLogo.material.color;
            color.a -= fAniSpd;

            meshLogo.material.color = color;

            if (color.a <= 0f){
				fLogoTimer = 0.0f;
                bEnd = false;
                GameMain.Instance().ChangeScene(GameMain.SceneNum.Title);
            }
            // The fade-out starts at the speed the fade-in reached and slows by the same amount
            // per frame.
            fAniSpd -= 0.0002f;
        }
	}
}
