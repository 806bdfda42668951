/*
 * Moves a character around a three-by-three grid of fixed standing spots and drives the touch
 * buttons, camera zoom and fire/sniper flags that go with it. The field point holds the current
 * spot: 3, 4 and 5 form one row, 0, 1 and 2 the middle row, and 6, 7 and 8 the last row, with
 * columns {0,3,6}, {1,4,7} and {2,5,8}. OnGUI turns a touch on one of four on-screen buttons into
 * a new point value and raises one move flag. Update then moves this object toward that spot's
 * target object each frame until the player reaches the spot's fixed coordinates. On arrival it
 * clears the flag, restores firing and the UI, and schedules the zoom-in.
 */
using UnityEngine;

public class move2 : MonoBehaviour {

    /// <summary>
    /// Legacy animation clips played by name on the player. The four directional clips are picked
    /// per move from the button pressed, crouchanim plays during the opening walk-in, and idle
    /// plays on every arrival.
    /// </summary>
    public AnimationClip rightrun;
    public AnimationClip rightleft;
    public AnimationClip rightfwd;
    public AnimationClip rightbwd;
    public AnimationClip idle;
    public AnimationClip crouchanim;
    public AnimationClip crouchidle;

    public GameObject player;
    /// <summary>
    /// Move targets by grid spot: cube is point 1, cube2 point 2, cube3 point 3, cube4 point 6,
    /// cubecenter point 0, cubeup point 4 and cubeleftup point 5.
    /// </summary>
    public GameObject cube;
    public GameObject cube2;
    public GameObject cube3;
    public GameObject cube4;
    public GameObject cubecenter;
    public GameObject cubeup;
    public GameObject cubeleftup;

    /// <summary>
    /// Targets for point 8 (botleft) and point 7 (botright).
    /// </summary>
    public GameObject botleft;
    public GameObject botright;

    float localspeed = 0.5f;

    /// <summary>
    /// Current grid spot, 0 to 8, changed only in OnGUI. It is updated when a button is pressed,
    /// before the move has finished, so it names where the player is heading.
    /// </summary>
    int point;

    /// <summary>
    /// True during the opening walk to cubecenter; while set, no button can start another move,
    /// because hidebuttons stays true until the walk ends.
    /// </summary>
    bool playerStartingAnim = true;
    /// <summary>
    /// Hides every button until the opening walk finishes. It is set back to false only on that
    /// arrival, never by the per-move code.
    /// </summary>
    bool hidebuttons = true;
    /// <summary>
    /// Static, so other scripts can read it. It is true from scene start and during every move, and
    /// false only after an arrival.
    /// </summary>
    public static bool disableFire = true;

    void Start()
    {
        // Static fields keep their values across scene loads, so Start puts all of them back to
        // their starting state, and also restores the time scale.
        Time.timeScale = 1;
        point = 0;
        disableFire = true;
        playerStartingAnim = true;
        hidebuttons = true;
        hideCrossAir = true;
        hideotherbuttons = false;
        rightmul = true;
        leftmul = true;
        fwdmul = true;
        bwdmul = true;
        zoomCamera = false;
        touchcam = false;
    }

    /// <summary>
    /// Called only through Invoke, 0.8 seconds after an arrival, so the zoom-in starts after the
    /// idle clip has begun.
    /// </summary>
    void zooming()
    {
        zoomCamera = true;
    }

    void Update()
    {
        // Eases the main camera's field of view toward 42 when zoomed and toward 60 otherwise,
        // unless GameManager.dontzoomsecondcam is set. Example: at 60 with a 0.02 s frame, t is
        // 0.08 and the view becomes 60 - 18 * 0.08 = 58.56, closing 8% of the gap each such frame.
        if (zoomCamera && !GameManager.dontzoomsecondcam)
        {
            Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 42.0f, Time.deltaTime * 4.0f);
        }
        else if (!zoomCamera && !GameManager.dontzoomsecondcam)  
        {
            Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 60.0f, Time.deltaTime * 4.0f);
        }

        // Opening walk from the spawn point to the centre spot (point 0), played with the crouch
        // clip.
        if (playerStartingAnim)
        {
            // The test reads the player's position against fixed coordinates, while the step moves
            // this object toward the target object's position. The walk only ends when that player
            // position comes to match these numbers. Unity's Vector3 equality allows a tiny
            // tolerance, and MoveTowards lands exactly on its target once within one step.
            if (player.transform.position != new Vector3(42.87645f, 4.173649f, 86.1788f))
            {
                transform.position = Vector3.MoveTowards(transform.position, cubecenter.transform.position, 5.0f * Time.deltaTime);
                // PlayMode.StopAll stops any other clip. Calling Play each frame on a clip that is
                // already playing does not rewind it.
                player.animation.Play(crouchanim.name, PlayMode.StopAll);
            }

            // Arrival at the centre turns on everything the opening held back: fire, the buttons,
            // the crosshair, camera touch control and the sniper view.
            if (player.transform.position == new Vector3(42.87645f, 4.173649f, 86.1788f))
            {
                playerStartingAnim = false;
                disableFire = false;
                hidebuttons = false;
                hideotherbuttons = false;
                hideCrossAir = false;
                touchcam = true;
                GameManager.showSniper = true;
                player.animation.Play(idle.name, PlayMode.StopAll);
                // Delayed so the field of view starts narrowing 0.8 seconds after arrival. OnGUI
                // cancels this call if another button is pressed first.
                Invoke("zooming",0.8f);
            }
        }


        // Every move block below follows the same pattern: face a fixed heading, step this object
        // toward one target at 5 units per second, and play a directional clip until the player
        // matches fixed coordinates. On arrival it clears the block's own flag, re-enables fire,
        // buttons, crosshair and sniper, plays idle and schedules the zoom. This block moves from
        // point 0 to point 1.
        if (centertoright)
        {
            // The same yaw is forced in every move, so the character never turns; the clip alone
            // shows the direction of travel.
            player.transform.eulerAngles = new Vector3(0, 184.5709f, 0);
            // These coordinates belong to point 1 and appear again wherever another move also ends
            // at point 1.
            if (player.transform.position != new Vector3(34.24499f, 4.681847f, 86.07887f))
            {
                transform.position = Vector3.MoveTowards(transform.position, cube.transform.position, 5.0f * Time.deltaTime);
                player.animation.Play(rightrun.name, PlayMode.StopAll);
            }

            if (player.transform.position == new Vector3(34.24499f, 4.681847f, 86.07887f))
            {
                centertoright = false;
                disableFire = false;
                hideotherbuttons = false;
                hideCrossAir = false;

                GameManager.showSniper = true;

                Invoke("zooming",0.8f);

                player.animation.Play(idle.name, PlayMode.StopAll);

            }
        }

        // Move from point 0 to point 2, toward cube2.
        if (centertoleft)
        {
            player.transform.eulerAngles = new Vector3(0, 184.5709f, 0);
            if (player.transform.position != new Vector3(49.52234f, 4.25726f, 85.88644f))
            {
                transform.position = Vector3.MoveTowards(transform.position, cube2.transform.position, 5.0f * Time.deltaTime);
                player.animation.Play(rightleft.name, PlayMode.StopAll);
            }

            if (player.transform.position == new Vector3(49.52234f, 4.25726f, 85.88644f))
            {
                centertoleft = false;
                disableFire = false;
                hideotherbuttons = false;
                hideCrossAir = false;
                GameManager.showSniper = true;
                Invoke("zooming",0.8f);
                player.animation.Play(idle.name, PlayMode.StopAll);

            }
        }

        // Move from point 0 to point 3, toward cube3. The print runs on every frame of this move.
        if (centertoupcenter)
        {
            player.transform.eulerAngles = new Vector3(0, 184.5709f, 0);
            print("i m in");
            if (player.transform.position != new Vector3(41.71848f, 3.353557f, 80.4964f))
            {
                transform.position = Vector3.MoveTowards(transform.position, cube3.transform.position, 5.0f * Time.deltaTime);
                player.animation.Play(rightfwd.name, PlayMode.StopAll);
            }

            if (player.transform.position == new Vector3(41.71848f, 3.353557f, 80.4964f))
            {
                centertoupcenter = false;
                disableFire = false;
                hideotherbuttons = false;
                hideCrossAir = false;
               GameManager.showSniper = true;
                Invoke("zooming",0.8f);
                player.animation.Play(idle.name, PlayMode.StopAll);

            }
        }

        // Move from point 0 to point 6, toward cube4.
        if (centertobotcenter)
        {

            player.transform.eulerAngles = new Vector3(0, 184.5709f, 0);
            if (player.transform.position != new Vector3(44.09241f, 5.502979f, 97.5756f))
            {
                transform.position = Vector3.MoveTowards(transform.position, cube4.transform.position, 5.0f * Time.deltaTime);
                player.animation.Play(rightbwd.name, PlayMode.StopAll);
            }

            if (player.transform.position == new Vector3(44.09241f, 5.502979f, 97.5756f))
            {
                centertobotcenter = false;
                disableFire = false;
                hideotherbuttons = false;
                hideCrossAir = false;
                GameManager.showSniper = true;
                Invoke("zooming",0.8f);
                player.animation.Play(idle.name, PlayMode.StopAll);

            }
        }

        // Move from point 1 back to point 0.
        if (btrighttocenterleft)
        {
            player.transform.eulerAngles = new Vector3(0, 184.5709f, 0);
            if (player.transform.position != new Vector3(42.87645f, 4.173649f, 86.1788f))
            {
                transform.position = Vector3.MoveTowards(transform.position, cubecenter.transform.position, 5.0f * Time.deltaTime);
                player.animation.Play(rightrun.name, PlayMode.StopAll);
            }

            if (player.transform.position == new Vector3(42.87645f, 4.173649f, 86.1788f))
            {
                btrighttocenterleft = false;
                disableFire = false;
                hideotherbuttons = false;
                hideCrossAir = false;
                GameManager.showSniper = true;
                Invoke("zooming",0.8f);
                player.animation.Play(idle.name, PlayMode.StopAll);

            }
        }

        // Move from point 2 back to point 0.
        if (btlefttocenterright)
        {
            player.transform.eulerAngles = new Vector3(0, 184.5709f, 0);
            if (player.transform.position != new Vector3(42.87645f, 4.173649f, 86.1788f))
            {
                transform.position = Vector3.MoveTowards(transform.position, cubecenter.transform.position, 5.0f * Time.deltaTime);
                player.animation.Play(rightrun.name, PlayMode.StopAll);
            }

            if (player.transform.position == new Vector3(42.87645f, 4.173649f, 86.1788f))
            {
                btlefttocenterright = false;
                disableFire = false;
                hideotherbuttons = false;
                hideCrossAir = false;
                GameManager.showSniper = true;
                Invoke("zooming",0.8f);
                player.animation.Play(idle.name, PlayMode.StopAll);

            }
        }


        // Move from point 1 to point 4, toward cubeup.
        if (btrightup)
        {
            player.transform.eulerAngles = new Vector3(0, 184.5709f, 0);
            if (player.transform.position != new Vector3(33.71758f, 3.879539f, 80.57243f))
            {
                transform.position = Vector3.MoveTowards(transform.position, cubeup.transform.position, 5.0f * Time.deltaTime);
                player.animation.Play(rightfwd.name, PlayMode.StopAll);
            }

            if (player.transform.position == new Vector3(33.71758f, 3.879539f, 80.57243f))
            {
                btrightup = false;
                disableFire = false;
                hideotherbuttons = false;
                hideCrossAir = false;
                GameManager.showSniper = true;
                Invoke("zooming",0.8f);
                player.animation.Play(idle.name, PlayMode.StopAll);

            }
        }

        // Move from point 3 to point 4, also ending at cubeup, but with the sideways clip.
        if (upcenterpostoright)
        {
            player.transform.eulerAngles = new Vector3(0, 184.5709f, 0);
            if (player.transform.position != new Vector3(33.71758f, 3.879539f, 80.57243f))
            {
                transform.position = Vector3.MoveTowards(transform.position, cubeup.transform.position, 5.0f * Time.deltaTime);
                player.animation.Play(rightrun.name, PlayMode.StopAll);
            }

            if (player.transform.position == new Vector3(33.71758f, 3.879539f, 80.57243f))
            {
                upcenterpostoright = false;
                disableFire = false;
                hideotherbuttons = false;
                hideCrossAir = false;
                GameManager.showSniper = true;
                Invoke("zooming",0.8f);
                player.animation.Play(idle.name, PlayMode.StopAll);

            }
        }

        // Move from point 4 to point 3.
        if (btRighttoupcenterleft)
        {
            player.transform.eulerAngles = new Vector3(0, 184.5709f, 0);
            if (player.transform.position != new Vector3(41.71848f, 3.353557f, 80.4964f))
            {
                transform.position = Vector3.MoveTowards(transform.position, cube3.transform.position, 5.0f * Time.deltaTime);
                player.animation.Play(rightleft.name, PlayMode.StopAll);
            }

            if (player.transform.position == new Vector3(41.71848f, 3.353557f, 80.4964f))
            {
                btRighttoupcenterleft = false;
                disableFire = false;
                hideotherbuttons = false;
                hideCrossAir = false;
                GameManager.showSniper = true;
                Invoke("zooming",0.8f);
                player.animation.Play(idle.name, PlayMode.StopAll);

            }
        }

        // Move from point 3 to point 5, toward cubeleftup.
        if (btupcentertoleft)
        {
            player.transform.eulerAngles = new Vector3(0, 184.5709f, 0);
            if (player.transform.position != new Vector3(50.90384f, 3.455415f, 79.85146f))
            {
                transform.position = Vector3.MoveTowards(transform.position, cubeleftup.transform.position, 5.0f * Time.deltaTime);
                player.animation.Play(rightleft.name, PlayMode.StopAll);
            }

            if (player.transform.position == new Vector3(50.90384f, 3.455415f, 79.85146f))
            {
                btupcentertoleft = false;
                disableFire = false;
                hideotherbuttons = false;
                hideCrossAir = false;
                GameManager.showSniper = true;
                Invoke("zooming",0.8f);
                player.animation.Play(idle.name, PlayMode.StopAll);

            }
        }

        // Move from point 5 to point 3.
        if (uplefttocenterright)
        {
            player.transform.eulerAngles = new Vector3(0, 184.5709f, 0);
            if (player.transform.position != new Vector3(41.71848f, 3.353557f, 80.4964f))
            {
                transform.position = Vector3.MoveTowards(transform.position, cube3.transform.position, 5.0f * Time.deltaTime);
                player.animation.Play(rightrun.name, PlayMode.StopAll);
            }

            if (player.transform.position == new Vector3(41.71848f, 3.353557f, 80.4964f))
            {
                uplefttocenterright = false;
                disableFire = false;
                hideotherbuttons = false;
                hideCrossAir = false;
                GameManager.showSniper = true;
                Invoke("zooming",0.8f);
                player.animation.Play(idle.name, PlayMode.StopAll);

            }
        }

        // Move from point 4 to point 1.
        if (uprighttoright)
        {
            player.transform.eulerAngles = new Vector3(0, 184.5709f, 0);
            if (player.transform.position != new Vector3(34.24499f, 4.681847f, 86.07887f))
            {
                transform.position = Vector3.MoveTowards(transform.position, cube.transform.position, 5.0f * Time.deltaTime);
                player.animation.Play(rightbwd.name, PlayMode.StopAll);
            }

            if (player.transform.position == new Vector3(34.24499f, 4.681847f, 86.07887f))
            {
                uprighttoright = false;
                disableFire = false;
                hideotherbuttons = false;
                hideCrossAir = false;
                GameManager.showSniper = true;
                Invoke("zooming",0.8f);
                player.animation.Play(idle.name, PlayMode.StopAll);

            }
        }

        // Move from point 6 to point 0.
        if (botcentertocenter)
        {
            player.transform.eulerAngles = new Vector3(0, 184.5709f, 0);
            if (player.transform.position != new Vector3(42.87645f, 4.173649f, 86.1788f))
            {
                transform.position = Vector3.MoveTowards(transform.position, cubecenter.transform.position, 5.0f * Time.deltaTime);
                player.animation.Play(rightfwd.name, PlayMode.StopAll);
            }

            if (player.transform.position == new Vector3(42.87645f, 4.173649f, 86.1788f))
            {
                botcentertocenter = false;
                disableFire = false;
                hideotherbuttons = false;
                hideCrossAir = false;
                GameManager.showSniper = true;
                Invoke("zooming",0.8f);
                player.animation.Play(idle.name, PlayMode.StopAll);

            }
        }

        // Move from point 3 to point 0.
        if (poscenteruptodown)
        {
            player.transform.eulerAngles = new Vector3(0, 184.5709f, 0);
            if (player.transform.position != new Vector3(42.87645f, 4.173649f, 86.1788f))
            {
                transform.position = Vector3.MoveTowards(transform.position, cubecenter.transform.position, 5.0f * Time.deltaTime);
                player.animation.Play(rightbwd.name, PlayMode.StopAll);
            }

            if (player.transform.position == new Vector3(42.87645f, 4.173649f, 86.1788f))
            {
                poscenteruptodown = false;
                disableFire = false;
                hideotherbuttons = false;
                hideCrossAir = false;
                GameManager.showSniper = true;
                Invoke("zooming",0.8f);
                player.animation.Play(idle.name, PlayMode.StopAll);

            }
        }

        // Move from point 5 to point 2.
        if (posuplefttoleft)
        {
            player.transform.eulerAngles = new Vector3(0, 184.5709f, 0);
            if (player.transform.position != new Vector3(49.52234f, 4.25726f, 85.88644f))
            {
                transform.position = Vector3.MoveTowards(transform.position, cube2.transform.position, 5.0f * Time.deltaTime);
                player.animation.Play(rightbwd.name, PlayMode.StopAll);
            }

            if (player.transform.position == new Vector3(49.52234f, 4.25726f, 85.88644f))
            {
                posuplefttoleft = false;
                disableFire = false;
                hideotherbuttons = false;
                hideCrossAir = false;
                GameManager.showSniper = true;
                Invoke("zooming",0.8f);
                player.animation.Play(idle.name, PlayMode.StopAll);

            }
        }

        // Move from point 2 to point 5.
        if (poslefttotopleft)
        {
            player.transform.eulerAngles = new Vector3(0, 184.5709f, 0);
            if (player.transform.position != new Vector3(50.90384f, 3.455415f, 79.85146f))
            {
                transform.position = Vector3.MoveTowards(transform.position, cubeleftup.transform.position, 5.0f * Time.deltaTime);
                player.animation.Play(rightfwd.name, PlayMode.StopAll);
            }

            if (player.transform.position == new Vector3(50.90384f, 3.455415f, 79.85146f))
            {
                poslefttotopleft = false;
                disableFire = false;
                hideotherbuttons = false;
                hideCrossAir = false;
                GameManager.showSniper = true;
                Invoke("zooming",0.8f);
                player.animation.Play(idle.name, PlayMode.StopAll);

            }
        }

        // Move from point 2 to point 8, toward botleft.
        if (poscntrlefttobotmleft)
        {
            player.transform.eulerAngles = new Vector3(0, 184.5709f, 0);
            if (player.transform.position != new Vector3(49.42489f, 6.40157f, 97.43701f))
            {
                transform.position = Vector3.MoveTowards(transform.position, botleft.transform.position, 5.0f * Time.deltaTime);
                player.animation.Play(rightbwd.name, PlayMode.StopAll);
            }

            if (player.transform.position == new Vector3(49.42489f, 6.40157f, 97.43701f))
            {
                poscntrlefttobotmleft = false;
                disableFire = false;
                hideotherbuttons = false;
                hideCrossAir = false;
                GameManager.showSniper = true;
                Invoke("zooming",0.8f);
                player.animation.Play(idle.name, PlayMode.StopAll);
            }
        }

        // Move from point 8 to point 2.
        if (posbotlefttoupcntrleft)
        {
            player.transform.eulerAngles = new Vector3(0, 184.5709f, 0);
            if (player.transform.position != new Vector3(49.52234f, 4.25726f, 85.88644f))
            {
                transform.position = Vector3.MoveTowards(transform.position, cube2.transform.position, 5.0f * Time.deltaTime);
                player.animation.Play(rightfwd.name, PlayMode.StopAll);
            }

            if (player.transform.position == new Vector3(49.52234f, 4.25726f, 85.88644f))
            {
                posbotlefttoupcntrleft = false;
                disableFire = false;
                hideotherbuttons = false;
                hideCrossAir = false;
                GameManager.showSniper = true;
                Invoke("zooming",0.8f);
                player.animation.Play(idle.name, PlayMode.StopAll);

            }
        }

        // Move from point 8 to point 6.
        if (posbotlefttobotcenter)
        {
            player.transform.eulerAngles = new Vector3(0, 184.5709f, 0);
            if (player.transform.position != new Vector3(44.09241f, 5.502979f, 97.5756f))
            {
                transform.position = Vector3.MoveTowards(transform.position, cube4.transform.position, 5.0f * Time.deltaTime);
                player.animation.Play(rightrun.name, PlayMode.StopAll);
            }

            if (player.transform.position == new Vector3(44.09241f, 5.502979f, 97.5756f))
            {
                posbotlefttobotcenter = false;
                disableFire = false;
                hideotherbuttons = false;
                hideCrossAir = false;
                GameManager.showSniper = true;
                Invoke("zooming",0.8f);
                player.animation.Play(idle.name, PlayMode.StopAll);

            }
        }

        // Move from point 6 to point 8.
        if (posbotcentrtobotleft)
        {
            player.transform.eulerAngles = new Vector3(0, 184.5709f, 0);
            if (player.transform.position != new Vector3(49.42489f, 6.40157f, 97.43701f))
            {
                transform.position = Vector3.MoveTowards(transform.position, botleft.transform.position, 5.0f * Time.deltaTime);
                player.animation.Play(rightleft.name, PlayMode.StopAll);
            }

            if (player.transform.position == new Vector3(49.42489f, 6.40157f, 97.43701f))
            {
                posbotcentrtobotleft = false;
                disableFire = false;
                hideotherbuttons = false;
                hideCrossAir = false;
                GameManager.showSniper = true;
                Invoke("zooming",0.8f);
                player.animation.Play(idle.name, PlayMode.StopAll);

            }
        }

        // Move from point 6 to point 7, toward botright.
        if (posbotcentertobotright)
        {
            player.transform.eulerAngles = new Vector3(0, 184.5709f, 0);
            if (player.transform.position != new Vector3(38.88107f, 7.268605f, 99.09543f))
            {
                transform.position = Vector3.MoveTowards(transform.position, botright.transform.position, 5.0f * Time.deltaTime);
                player.animation.Play(rightrun.name, PlayMode.StopAll);
            }

            if (player.transform.position == new Vector3(38.88107f, 7.268605f, 99.09543f))
            {
                posbotcentertobotright = false;
                disableFire = false;
                hideotherbuttons = false;
                hideCrossAir = false;
                GameManager.showSniper = true;
                Invoke("zooming",0.8f);
                player.animation.Play(idle.name, PlayMode.StopAll);

            }
        }



        // Move from point 7 to point 6.
        if (posbotrighttobotcenter)
        {
            player.transform.eulerAngles = new Vector3(0, 184.5709f, 0);
            if (player.transform.position != new Vector3(44.09241f, 5.502979f, 97.5756f))
            {
                transform.position = Vector3.MoveTowards(transform.position, cube4.transform.position, 5.0f * Time.deltaTime);
                player.animation.Play(rightleft.name, PlayMode.StopAll);
            }

            if (player.transform.position == new Vector3(44.09241f, 5.502979f, 97.5756f))
            {
                posbotrighttobotcenter = false;
                disableFire = false;
                hideotherbuttons = false;
                hideCrossAir = false;
                GameManager.showSniper = true;
                Invoke("zooming",0.8f);
                player.animation.Play(idle.name, PlayMode.StopAll);

            }
        }

        // Move from point 7 to point 1.
        if (posbotrighttoright)
        {
            player.transform.eulerAngles = new Vector3(0, 184.5709f, 0);
            if (player.transform.position != new Vector3(34.24499f, 4.681847f, 86.07887f))
            {
                transform.position = Vector3.MoveTowards(transform.position, cube.transform.position, 5.0f * Time.deltaTime);
                player.animation.Play(rightfwd.name, PlayMode.StopAll);
            }

            if (player.transform.position == new Vector3(34.24499f, 4.681847f, 86.07887f))
            {
                posbotrighttoright = false;
                disableFire = false;
                hideotherbuttons = false;
                hideCrossAir = false;
                GameManager.showSniper = true;
                Invoke("zooming",0.8f);
                player.animation.Play(idle.name, PlayMode.StopAll);

            }
        }

        // Move from point 1 to point 7, the last of the move blocks.
        if (posrighttobotright)
        {
            player.transform.eulerAngles = new Vector3(0, 184.5709f, 0);
            if (player.transform.position != new Vector3(38.88107f, 7.268605f, 99.09543f))
            {
                transform.position = Vector3.MoveTowards(transform.position, botright.transform.position, 5.0f * Time.deltaTime);
                player.animation.Play(rightbwd.name, PlayMode.StopAll);
            }

            if (player.transform.position == new Vector3(38.88107f, 7.268605f, 99.09543f))
            {
                posrighttobotright = false;
                disableFire = false;
                hideotherbuttons = false;
                hideCrossAir = false;
                GameManager.showSniper = true;
                Invoke("zooming",0.8f);
                player.animation.Play(idle.name, PlayMode.StopAll);

            }
        }
    }// end of update



    /// <summary>
    /// One flag per directed move between neighbouring spots. OnGUI sets a flag and Update clears
    /// it on arrival. Since the buttons stay hidden until an arrival, normally only one of these is
    /// true at a time.
    /// </summary>
    bool centertoright;
    bool centertoleft;
    bool centertoupcenter;
    bool centertobotcenter;
    bool btruleft;
    bool btrighttocenterleft;
    bool btlefttocenterright;
    bool btrightup;
    bool upcenterpostoright;
    bool btRighttoupcenterleft;
    bool btupcentertoleft;
    bool uplefttocenterright;
    bool uprighttoright;
    bool botcentertocenter;
    bool poscenteruptodown;
    bool posuplefttoleft;
    bool poslefttotopleft;
    bool poscntrlefttobotmleft;
    bool posbotlefttoupcntrleft;
    bool posbotlefttobotcenter;
    bool posbotcentrtobotleft;
    bool posbotcentertobotright;
    bool posbotrighttobotcenter;
    bool posbotrighttoright;
    bool posrighttobotright;
    /// <summary>
    /// Static and shared with other scripts. Both are set true when a move starts and false on
    /// arrival; hideotherbuttons also hides the whole button panel in OnGUI.
    /// </summary>
    public static bool hideCrossAir;
    public static bool hideotherbuttons;

    /// <summary>
    /// Touch hit areas for the four buttons, rebuilt on every OnGUI pass from the current screen
    /// size.
    /// </summary>
    Rect rectRight;
    Rect rectLeft;

    Rect rectfwd;
    Rect rectbwd;

    /// <summary>
    /// Its customStyles entries 4, 5, 8 and 9 style the idle right, left, forward and back buttons,
    /// so the skin must have at least ten custom styles.
    /// </summary>
    public GUISkin guiSkin;

    public Texture rightbtnTexture;
    public Texture leftbtnTexture;
    public Texture fwdbtnTexture;
    public Texture bwdbtnTexture;
    /// <summary>
    /// Static so other scripts can read or set it; Update reads it every frame to choose the zoom
    /// target.
    /// </summary>
    public static bool zoomCamera;
    /// <summary>
    /// Turned on only when the opening walk ends, and reset in Start.
    /// </summary>
    public static bool touchcam;

    /// <summary>
    /// Each stays true at rest. A touch inside the matching hit area sets it false, and the same
    /// OnGUI pass sets it back to true while handling the press, so each press is handled once per
    /// pass.
    /// </summary>
    bool rightmul = true;
    bool leftmul = true;
    bool fwdmul = true;
    bool bwdmul = true;

    void OnGUI()
    {
        // Both early returns draw nothing at all, which also stops any new press from being read
        // while a move or the opening walk is running.
        if (hidebuttons)
        {
            return;
        }

        // Set by every accepted press and cleared by every arrival. A held finger therefore cannot
        // start a second move until the first one ends, even though OnGUI runs several times per
        // frame.
        if (hideotherbuttons)
        {
            return;
        }

        if (!GameManager.isGameOver && !GameManager.isPause)
        {

            // The right button is hidden and ignored at points 1, 4 and 7, the column that has
            // nothing further on that side.
            if (point != 1 && point != 4 && point != 7)
            {
                // The hit area uses touch coordinates, which start at the bottom-left, while the
                // drawn button uses GUI coordinates, which start at the top-left. A y of 0 here is
                // therefore the bottom strip of the screen. Example at 1920x1080: the hit area
                // spans x 1344 to 1516.8 and y 0 to 172.8, and the button drawn at GUI y 972 with
                // size 96 covers touch y 12 to 108, inside it.
                rectRight = new Rect(Screen.width * 0.7f, Screen.height * 0.0f, Screen.width * 0.09f, Screen.width * 0.09f);

                // Any of the current touches may hit the area; one hit is enough.
                for (int i = 0; i < Input.touchCount; i++)
                {
                    if (rectRight.Contains(Input.GetTouch(i).position) && Input.touchCount > 0)
                    {
                        rightmul = false;
                    }
                }

                // On a press, the pressed texture is drawn for this pass, firing and the UI are
                // shut off, and any pending zoom-in is cancelled so it cannot fire during the
                // move.
                if (!(rightmul))
                {
                    rightmul = true;
                    GUI.DrawTexture(new Rect(Screen.width * 0.7f, Screen.height * 0.9f, Screen.width * 0.05f, Screen.width * 0.05f), rightbtnTexture);
                    disableFire = true;
                    hideotherbuttons = true;
                    hideCrossAir = true;
                    CancelInvoke("zooming");
                    zoomCamera = false;
                    GameManager.showSniper = false;

                    // Moves one column toward 1/4/7 in the same row: 0 to 1, 2 to 0, 3 to 4, 5 to
                    // 3, 8 to 6, 6 to 7. The point value changes at once; the flag carries the
                    // actual movement.
                    if (point == 0)
                    {
                        centertoright = true;
                        point = 1;


                    }
                    else if (point == 2)
                    {
                        centertoleft = false;
                        btlefttocenterright = true;
                        point = 0;
                    }
                    else if (point == 3)
                    {
                        upcenterpostoright = true;
                        centertoupcenter = false;
                        point = 4;
                    }
                    else if (point == 5)
                    {
                        uplefttocenterright = true;
                        point = 3;
                    }
                        //botton
                    else if (point == 8)
                    {
                        posbotlefttobotcenter = true;
                        point = 6;
                    }
                    else if (point == 6)
                    {
                        posbotcentertobotright = true;
                        point = 7;
                    }
                }
                else
                {
                    // Not pressed: this draws the idle button with an empty handler, so a mouse
                    // click does nothing; only touches start moves.
                    if (GUI.Button(new Rect(Screen.width * 0.7f, Screen.height * 0.9f, Screen.width * 0.05f, Screen.width * 0.05f), string.Empty, guiSkin.customStyles[4]))
                    {
                    }

                }
            }

            // The left button is hidden at points 2, 5 and 8.
            if (point != 2 && point != 5 && point != 8)
            {
                rectLeft = new Rect(Screen.width * 0.4f, Screen.height * 0.0f, Screen.width * 0.09f, Screen.width * 0.09f);

                for (int i = 0; i < Input.touchCount; i++)
                {
                    if (rectLeft.Contains(Input.GetTouch(i).position) && Input.touchCount > 0)
                    {
                        leftmul = false;
                    }
                }

                if (!(leftmul))
                {
                    leftmul = true;
                    GUI.DrawTexture(new Rect(Screen.width * 0.4f, Screen.height * 0.9f, Screen.width * 0.05f, Screen.width * 0.05f), leftbtnTexture);
                    disableFire = true;
                    hideotherbuttons = true;
                    hideCrossAir = true;
                    zoomCamera = false;
                    CancelInvoke("zooming");
                    GameManager.showSniper = false;

                    // Moves one column toward 2/5/8: 0 to 2, 1 to 0, 4 to 3, 3 to 5, 6 to 8, 7 to
                    // 6.
                    if (point == 0)
                    {
                        centertoleft = true;
                        point = 2;


                    }
                    // Starts a separate if chain. After the first branch sets point to 2, none of
                    // the later tests match, so at most one move is still chosen per press.
                    if (point == 1)
                    {
                        btrighttocenterleft = true;
                        centertoleft = false;
                        point = 0;
                    }
                    if (point == 4)
                    {
                        print ("i m in");
                        btRighttoupcenterleft = true;
                        btupcentertoleft = false;
                        point = 3;
                    }
                    else if (point == 3)
                    {
                        btupcentertoleft = true;
                        btRighttoupcenterleft = false;
                        point = 5;
                    }
                        //bottom//

                    else if (point == 6)
                    {
                        posbotcentrtobotleft = true;
                        point = 8;
                    }
                    else if (point == 7)
                    {
                        posbotrighttobotcenter = true;
                        point = 6;
                    }


                }
                else
                {
                    if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.9f, Screen.width * 0.05f, Screen.width * 0.05f), string.Empty, guiSkin.customStyles[5]))
                    {
                    }

                }
            }

            // The forward button is hidden at points 3, 4 and 5, the row it cannot move past.
            if (point != 3 && point != 5 && point != 4)
            {
                rectfwd = new Rect(Screen.width * 0.6f, Screen.height * 0.0f, Screen.width * 0.09f, Screen.width * 0.09f);
                for (int i = 0; i < Input.touchCount; i++)
                {
                    if (rectfwd.Contains(Input.GetTouch(i).position) && Input.touchCount > 0)
                    {
                        fwdmul = false;
                    }
                }

                if (!(fwdmul))
                {
                    fwdmul = true;
                    GUI.DrawTexture(new Rect(Screen.width * 0.6f, Screen.height * 0.9f, Screen.width * 0.05f, Screen.width * 0.05f), fwdbtnTexture);
                    disableFire = true;
                    hideotherbuttons = true;
                    hideCrossAir = true;
                    zoomCamera = false;
                    CancelInvoke("zooming");
                    GameManager.showSniper = false;

                    // Moves one row toward 3/4/5 in the same column: 0 to 3, 1 to 4, 2 to 5, 6 to
                    // 0, 7 to 1, 8 to 2.
                    if (point == 0)
                    {
                        centertoupcenter = true;
                        btrighttocenterleft = false;
                        point = 3;


                    }

                    else if (point == 1)
                    {
                        btrightup = true;
                        point = 4;
                    }

                    //bottom//

                    else if (point == 6)
                    {
                        botcentertocenter = true;
                        centertobotcenter = false;
                        point = 0;
                    }

                    else if (point == 2)
                    {
                        poslefttotopleft = true;
                        point = 5;
                    }

                    else if (point == 8)
                    {
                        posbotlefttoupcntrleft = true;
                        point = 2;
                    }

                    else if (point == 7)
                    {
                        posbotrighttoright = true;
                        point = 1;
                    }


                }
                else
                {
                    if (GUI.Button(new Rect(Screen.width * 0.6f, Screen.height * 0.9f, Screen.width * 0.05f, Screen.width * 0.05f), string.Empty, guiSkin.customStyles[8]))
                    {
                    }

                }
            }

            // The back button is hidden at points 6, 7 and 8.
            if (point != 6 && point != 7 && point != 8)
            {
                rectbwd = new Rect(Screen.width * 0.5f, Screen.height * 0.0f, Screen.width * 0.09f, Screen.width * 0.09f);

                for (int i = 0; i < Input.touchCount; i++)
                {
                    if (rectbwd.Contains(Input.GetTouch(i).position) && Input.touchCount > 0)
                    {
                        bwdmul = false;
                    }
                }

                if (!(bwdmul))
                {
                    bwdmul = true;
                    GUI.DrawTexture(new Rect(Screen.width * 0.5f, Screen.height * 0.9f, Screen.width * 0.05f, Screen.width * 0.05f), bwdbtnTexture);
                    disableFire = true;
                    hideotherbuttons = true;
                    hideCrossAir = true;
                    zoomCamera = false;
                    CancelInvoke("zooming");
                    GameManager.showSniper = false;

                    // Moves one row toward 6/7/8: 0 to 6, 1 to 7, 2 to 8, 3 to 0, 4 to 1, 5 to 2.
                    if (point == 0)
                    {
                        centertobotcenter = true;
                        point = 6;


                    }
                    else if (point == 4)
                    {
                        uprighttoright = true;
                        btRighttoupcenterleft = false;
                        point = 1;
                    }
                    else if (point == 3)
                    {
                        poscenteruptodown = true;
                        centertoupcenter = false;
                        point = 0;
                    }
                    else if (point == 5)
                    {
                        posuplefttoleft = true;
                        btupcentertoleft = false;
                        point = 2;
                    }

                        //bottom//

                    else if (point == 2)
                    {
                        poscntrlefttobotmleft = true;
                        point = 8;
                    }
                    else if (point == 1)
                    {
                        posrighttobotright = true;
                        point = 7;
                    }
                }
                else
                {
                    // Idle back button, styled by custom style 9; as with the other idle buttons,
                    // clicking it does nothing.
                    if (GUI.Button(new Rect(Screen.width * 0.5f, Screen.height * 0.9f, Screen.width * 0.05f, Screen.width * 0.05f), string.Empty, guiSkin.customStyles[9]))
                    {
                    }

                }
            }
        }
    }
}
