/*
 * Runs the options screen. Awake either seeds default sound, volume, tutorial and credits settings
 * or reads them back from storage into the static Settings and Options fields, then sizes and
 * places the widgets from the screen size; Start places the bottom buttons. Each frame Update
 * redraws the two-digit volume readout, shows a pressed texture while a widget is touched and
 * applies the change on release, writing setting changes to player preferences at once. Widgets
 * are matched by tag and GameObject name through the shared Camera2D.hit, so renaming a scene
 * object drops it from its case.
 */
using UnityEngine;
using PowerEngine;

/// <summary>
/// Exposes the values that the player can set in the game.
/// </summary>
public class Options : MonoBehaviour
{
    #region Variables
    //GUI Elements
    public GameObject optionsUI, optionsSky;

    //Check Boxes
    public GameObject cb_Sound, cb_SoundUI, cb_Tutorial;

    //Volume
    public GameObject go_Volume, go_Language, btnBack, btnCredits, volumeDecrease, volumeIncrease;
    /// <summary>
    /// Two renderers for the volume readout: index 0 shows the tens digit and index 1 the units
    /// digit, both set from numbers by UpdateVolume.
    /// </summary>
    public GameObject[] digits;
    public Material checkBoxSound, checkBoxTutorial;
    /// <summary>
    /// The texture sets are indexed by state as the code uses them: 0 is the idle look and 1 the
    /// pressed look, and for the arrows 2 is the look used at a volume limit or while sound is off.
    /// numbers needs at least ten entries, one per digit, since UpdateVolume indexes it by value.
    /// </summary>
    public Texture[] cb_unchecked, cb_checked, txtBack, arrowLeft, arrowRight, numbers;
    /// <summary>
    /// value is the volume in whole steps from 0 to 10, so Settings.volume is value * 0.1. size is
    /// a scratch length reused by Awake and Start, and Update reads whatever Start left in it.
    /// offset scrolls the sky texture, and btnPosition is the resting y of the bottom buttons.
    /// </summary>
    float size, offset, value, btnPosition;

    //Static
    public static bool tutorial, creditsRead;
    #endregion Variables
    #region UnityMethods
    void Awake()
    {
        // The FirstTime key holds playedAlready. When it reads false the defaults are seeded and
        // written out; otherwise every setting is read back from storage. In this class the flag
        // becomes true only when the player changes something on this screen, so until then each
        // Awake seeds the defaults again.
        Statistics.playedAlready = PlayerPreferences.GetBool("FirstTime");
        if (Statistics.playedAlready == false)
        {
            tutorial = true;
            PlayerPreferences.SetBool("Tutorial", tutorial);
            Settings.sound = true;
            PlayerPreferences.SetBool("Sound", Settings.sound);

            // Volume starts at full, which becomes value 10 after the step conversion below.
            // LastValue mirrors it, so turning sound off and on restores the same level.
            Settings.volume = 1.0f;
            PlayerPrefs.SetFloat("Volume", Settings.volume);

            Settings.lastValue = 1.0f;
            PlayerPrefs.SetFloat("LastValue", Settings.lastValue);

            creditsRead = false;
            PlayerPreferences.SetBool("CreditsRead", creditsRead);
        }
        else
        {
            tutorial = PlayerPreferences.GetBool("Tutorial");
            creditsRead = PlayerPreferences.GetBool("CreditsRead");
            Settings.sound = PlayerPreferences.GetBool("Sound");

            Settings.volume = PlayerPrefs.GetFloat("Volume");
            Settings.lastValue = PlayerPrefs.GetFloat("LastValue");
            // The language is read only on this branch; on a first run Settings.language keeps
            // whatever value it already holds.
            Settings.language = (Localisation.Language)PlayerPrefs.GetInt("Language");
        }

        // Converts the 0..1 volume to steps. A stored 0.7 gives value 7, which UpdateVolume shows
        // as 07 and which the arrow logic compares against 0 and 10.
        value = Settings.volume * 10.0f;
        AudioListener.volume = Settings.volume;

        cb_Sound.renderer.material = checkBoxSound;
        cb_Tutorial.renderer.material = checkBoxTutorial;

        // Sets the starting arrow looks. With sound on, an arrow gets index 2 only when value sits
        // at its end: 0 for decrease, 10 for increase. With sound off both arrows use index 2. The
        // release block in Update repeats this logic, so the two need to stay in step.
        if (Settings.sound == true)
        {
            cb_Sound.renderer.material.SetTexture("_MainTex", cb_checked[0]);

            if (value == 0)
            {
                volumeDecrease.renderer.material.SetTexture("_MainTex", arrowLeft[2]);
                volumeIncrease.renderer.material.SetTexture("_MainTex", arrowRight[0]);

            }
            else if (value == 10)
            {
                volumeDecrease.renderer.material.SetTexture("_MainTex", arrowLeft[0]);
                volumeIncrease.renderer.material.SetTexture("_MainTex", arrowRight[2]);
            }
            else
            {
                volumeIncrease.renderer.material.SetTexture("_MainTex", arrowRight[0]);
                volumeDecrease.renderer.material.SetTexture("_MainTex", arrowLeft[0]);
            }
        }
        else
        {
            cb_Sound.renderer.material.SetTexture("_MainTex", cb_unchecked[0]);
            volumeDecrease.renderer.material.SetTexture("_MainTex", arrowLeft[2]);
            volumeIncrease.renderer.material.SetTexture("_MainTex", arrowRight[2]);
        }

        if (tutorial == true)
        {
            cb_Tutorial.renderer.material.SetTexture("_MainTex", cb_checked[0]);
        }
        else
        {
            cb_Tutorial.renderer.material.SetTexture("_MainTex", cb_unchecked[0]);
        }

        // The header bar is 1.3 screen widths wide and one eighth of that tall, and its y puts its
        // top edge at the top of the screen. For a width of 800, size is 1040, the height is 130
        // and y is Screen.height / 2 - 65.
        size = Screen.width * 1.3f;
        optionsUI.transform.position = new Vector3(0, Screen.height / 2 - size / 8 / 2, optionsUI.transform.position.z);
        optionsUI.transform.localScale = new Vector3(size, size / 8, 1);

        // The rows below use a square of 12% of the width and step down one size at a time from
        // the sound checkbox: volume one size below, language two, tutorial three. With a width of
        // 800 size is 96, so the tutorial box sits 288 units under the sound box.
        size = Screen.width * 0.12f;
        cb_Sound.transform.position = new Vector3(Screen.width / -2 + size / 1.5f, Screen.height / 2 - size * 2, -3);
        cb_Sound.transform.localScale = new Vector3(size, size, 1);

        go_Volume.transform.position = new Vector3(Screen.width / -2, cb_Sound.transform.position.y - size, -3);
        go_Volume.transform.localScale = new Vector3(size, size, 1);

        go_Language.transform.position = new Vector3(Screen.width / -2, cb_Sound.transform.position.y - size * 2, -3);
        go_Language.transform.localScale = new Vector3(size, size, 1);

        cb_Tutorial.transform.localPosition = new Vector3(Screen.width / -2 + size / 1.5f, cb_Sound.transform.position.y - size * 3, -3);
        cb_Tutorial.transform.localScale = new Vector3(size, size, 1);

        // The credits button is four row sizes wide and one tall; its position is set in Start.
        btnCredits.transform.localScale = new Vector3(size * 4, size, 1);

        // Runs before Start, which reads LocalUI.optionsUI and LocalUI.cbSound.
        LocalUI.Awake();
    }

    void Start()
    {
        // Screen.width / 4 is integer division, so a width of 802 gives 200, not 200.5. The back
        // button is that wide and half as tall.
        size = Screen.width / 4;
        btnBack.transform.localScale = new Vector3(size, size / 2, 1);

        size = Screen.width / 8;
        // The bottom row's y is 1.3 half-sizes of Screen.width / 8 above the screen bottom. For a
        // width of 800 and a height of 480, size is 100 and btnPosition is -240 + 65 = -175. The
        // ad shift in Update compares against this value.
        btnPosition = Screen.height / -2 + (size / 2 * 1.3f);
        btnBack.transform.position = new Vector3(Screen.width / -2 + size * 1.2f, btnPosition, Camera.main.transform.position.z - 1);
        btnCredits.transform.localPosition = new Vector3(Screen.width / 2 - size * 2, btnPosition, -3);

        if (btnBack.renderer.material != txtBack[0])
        {
            btnBack.renderer.material.SetTexture("_MainTex", txtBack[0]);
        }

        optionsUI.renderer.material.SetTexture("_MainTex", LocalUI.optionsUI);
        cb_SoundUI.renderer.material.SetTexture("_MainTex", LocalUI.cbSound);
    }

    void Update()
    {
        // The readout is redrawn every frame from value, so any path that changes value shows at
        // once.
        UpdateVolume();

        // The press phase only swaps in pressed textures, and nothing changes until the release
        // phase. A mouse press or the first touch beginning both count, and in both cases the ray
        // is cast from Input.mousePosition.
        if (Input.GetMouseButtonDown(0) || (Input.touchCount >= 1 && Input.GetTouch(0).phase == TouchPhase.Began))
        {
            // The hit goes into the static Camera2D.hit, which Pause also casts into.
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out Camera2D.hit))
            {
                if (Camera2D.hit.collider.gameObject.CompareTag("Button"))
                {
                    switch (Camera2D.hit.collider.gameObject.name)
                    {
                        case "Volume_Decrease":
                            // The pressed look is skipped when the arrow cannot move, so an arrow
                            // showing index 2 keeps it.
                            if (Settings.sound == true && value > 0)
                            {
                                volumeDecrease.renderer.material.SetTexture("_MainTex", arrowLeft[1]);
                            }
                            break;
                        case "Volume_Increase":
                            if (Settings.sound == true && value < 10)
                            {
                                volumeIncrease.renderer.material.SetTexture("_MainTex", arrowRight[1]);
                            }
                            break;
                        case "Button_Credits":
                            // LocalUI.btnCredits holds the localised idle and pressed textures at
                            // indexes 0 and 1.
                            if (btnCredits.renderer.material.mainTexture != LocalUI.btnCredits[1])
                            {
                                btnCredits.renderer.material.SetTexture("_MainTex", LocalUI.btnCredits[1]);
                            }
                            break;
                        case "Button_Back":
                            if (btnBack.renderer.material != txtBack[1])
                            {
                                btnBack.renderer.material.SetTexture("_MainTex", txtBack[1]);
                            }
                            break;
                        default:
                            break;
                    }
                }
                else if (Camera2D.hit.collider.gameObject.CompareTag("CheckBox"))
                {
                    switch (Camera2D.hit.collider.gameObject.name)
                    {
                        // Each checkbox accepts both object names. The pressed texture matches the
                        // current state, so the box keeps showing checked or unchecked while it is
                        // held.
                        case "CheckBox_Sound":
                        case "cb_Sound":
                            if (Settings.sound == true)
                            {
                                cb_Sound.renderer.material.SetTexture("_MainTex", cb_checked[1]);
                            }
                            else
                            {
                                cb_Sound.renderer.material.SetTexture("_MainTex", cb_unchecked[1]);
                            }
                            break;
                        case "CheckBox_Tutorial":
                        case "cb_Tutorial":
                            if (tutorial == true)
                            {
                                cb_Tutorial.renderer.material.SetTexture("_MainTex", cb_checked[1]);
                            }
                            else
                            {
                                cb_Tutorial.renderer.material.SetTexture("_MainTex", cb_unchecked[1]);
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        else if (Input.GetMouseButtonUp(0) || (Input.touchCount >= 1 && Input.GetTouch(0).phase == TouchPhase.Ended))
        {
            // The release phase applies and saves the change for the widget that was hit. The
            // common block after it then resets every widget to its idle look, whether or not
            // anything was hit, which also clears a pressed texture left behind when the finger
            // slid off.
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out Camera2D.hit))
            {

                if (Camera2D.hit.collider.gameObject.CompareTag("Button"))
                {
                    switch (Camera2D.hit.collider.gameObject.name)
                    {
                        case "Volume_Decrease":
                            // Each release is one step. From value 3 it gives value 2 and volume
                            // 0.2, and both Volume and LastValue are saved as 0.2. At 0 the value
                            // stays 0, but the settings and FirstTime are still written.
                            if (Settings.sound == true)
                            {
                                if (value > 0)
                                {
                                    value -= 1;
                                }

                                Settings.volume = value * 0.1f;
                                Settings.lastValue = Settings.volume;
                                AudioListener.volume = Settings.volume;

                                if (Statistics.playedAlready == false)
                                {
                                    Statistics.playedAlready = true;
                                }
                                // Any change on this screen marks the game as played, so the next
                                // Awake reads the saved values instead of seeding defaults.
                                PlayerPreferences.SetBool("FirstTime", Statistics.playedAlready);

                                PlayerPrefs.SetFloat("Volume", Settings.volume);
                                PlayerPrefs.SetFloat("LastValue", Settings.volume);
                            }
                            break;
                        case "Volume_Increase":
                            if (Settings.sound == true)
                            {
                                // This mirrors the decrease case: from value 9 a release gives 10
                                // and volume 1.0, and further releases keep it at 10.
                                if (value < 10)
                                {
                                    value += 1;
                                }

                                Settings.volume = value * 0.1f;
                                Settings.lastValue = Settings.volume;
                                AudioListener.volume = Settings.volume;

                                if (Statistics.playedAlready == false)
                                {
                                    Statistics.playedAlready = true;
                                }
                                PlayerPreferences.SetBool("FirstTime", Statistics.playedAlready);

                                PlayerPrefs.SetFloat("Volume", Settings.volume);
                                PlayerPrefs.SetFloat("LastValue", Settings.volume);
                            }
                            break;
                        case "Button_Credits":
                            if (btnCredits.renderer.material.mainTexture != LocalUI.btnCredits[0])
                            {
                                btnCredits.renderer.material.SetTexture("_MainTex", LocalUI.btnCredits[0]);
                            }

                            // Only raises the static flag; showing the credits is left to whatever
                            // reads Credits.isShowing.
                            Credits.isShowing = true;
                            break;
                        case "Button_Back":
                            // Here Back only restores the idle texture; this class makes no screen
                            // change.
                            if (btnBack.renderer.material != txtBack[0])
                            {
                                btnBack.renderer.material.SetTexture("_MainTex", txtBack[0]);
                            }
                            break;
                        default:
                            break;
                    }
                }
                else if (Camera2D.hit.collider.gameObject.CompareTag("CheckBox"))
                {
                    switch (Camera2D.hit.collider.gameObject.name)
                    {
                        case "CheckBox_Sound":
                        case "cb_Sound":
                            // Turning sound off saves the current volume in LastValue, then sets
                            // volume and value to 0. For example, volume 0.6 leaves LastValue 0.6
                            // and Volume 0. The listener is written only when it is not already
                            // silent.
                            if (Settings.sound == true)
                            {
                                Settings.sound = false;
                                PlayerPreferences.SetBool("Sound", Settings.sound);
                                Settings.lastValue = Settings.volume;
                                PlayerPrefs.SetFloat("LastValue", Settings.lastValue);

                                value = 0;
                                Settings.volume = value;

                                if (AudioListener.volume != 0)
                                {
                                    AudioListener.volume = Settings.volume;
                                }

                                PlayerPrefs.SetFloat("Volume", Settings.volume);
                                cb_Sound.renderer.material.SetTexture("_MainTex", cb_unchecked[0]);
                            }
                            else
                            {
                                // Turning sound on restores the saved level and rebuilds the step
                                // count. With LastValue 0.5, volume becomes 0.5, lastValue goes
                                // through 5 to give value 5, and is then scaled back to 0.5. The
                                // int cast truncates, so value is a whole step.
                                Settings.sound = true;
                                PlayerPreferences.SetBool("Sound", Settings.sound);
                                Settings.volume = Settings.lastValue;
                                Settings.lastValue = Settings.volume * 10;
                                value = (int)Settings.lastValue;
                                Settings.lastValue *= 0.1f;

                                AudioListener.volume = Settings.volume;
                                PlayerPrefs.SetFloat("Volume", Settings.volume);
                                cb_Sound.renderer.material.SetTexture("_MainTex", cb_checked[0]);
                            }

                            if (Statistics.playedAlready == false)
                            {
                                Statistics.playedAlready = true;
                            }
                            PlayerPreferences.SetBool("FirstTime", Statistics.playedAlready);
                            break;
                        case "CheckBox_Tutorial":
                        case "cb_Tutorial":
                            // Toggles the tutorial flag, saves it and swaps the checkbox texture
                            // right away.
                            if (tutorial == true)
                            {
                                tutorial = false;
                                PlayerPreferences.SetBool("Tutorial", tutorial);
                                cb_Tutorial.renderer.material.SetTexture("_MainTex", cb_unchecked[0]);
                            }
                            else
                            {
                                tutorial = true;
                                PlayerPreferences.SetBool("Tutorial", tutorial);
                                cb_Tutorial.renderer.material.SetTexture("_MainTex", cb_checked[0]);
                            }

                            if (Statistics.playedAlready == false)
                            {
                                Statistics.playedAlready = true;
                            }
                            PlayerPreferences.SetBool("FirstTime", Statistics.playedAlready);
                            break;
                        default:
                            break;
                    }
                }
                else if (Camera2D.hit.collider.gameObject.CompareTag("DropDown_Option"))
                {
                    // A choice in the drop-down reloads the localised header and sound label
                    // textures from LocalUI, and it counts as a change for FirstTime.
                    optionsUI.renderer.material.SetTexture("_MainTex", LocalUI.optionsUI);
                    cb_SoundUI.renderer.material.SetTexture("_MainTex", LocalUI.cbSound);

                    if (Statistics.playedAlready == false)
                    {
                        Statistics.playedAlready = true;
                    }
                    PlayerPreferences.SetBool("FirstTime", Statistics.playedAlready);
                }
            }

            // The idle-state refresh after every release mirrors Awake. The checkbox and arrow
            // textures follow Settings.sound, value and tutorial, and the buttons and localised
            // labels go back to their idle textures.
            if (Settings.sound == true)
            {
                cb_Sound.renderer.material.SetTexture("_MainTex", cb_checked[0]);

                if (value == 0)
                {
                    volumeDecrease.renderer.material.SetTexture("_MainTex", arrowLeft[2]);
                    volumeIncrease.renderer.material.SetTexture("_MainTex", arrowRight[0]);

                }
                else if (value == 10)
                {
                    volumeDecrease.renderer.material.SetTexture("_MainTex", arrowLeft[0]);
                    volumeIncrease.renderer.material.SetTexture("_MainTex", arrowRight[2]);
                }
                else
                {
                    volumeIncrease.renderer.material.SetTexture("_MainTex", arrowRight[0]);
                    volumeDecrease.renderer.material.SetTexture("_MainTex", arrowLeft[0]);
                }
            }
            else
            {
                cb_Sound.renderer.material.SetTexture("_MainTex", cb_unchecked[0]);
                volumeDecrease.renderer.material.SetTexture("_MainTex", arrowLeft[2]);
                volumeIncrease.renderer.material.SetTexture("_MainTex", arrowRight[2]);
            }

            if (tutorial == true)
            {
                cb_Tutorial.renderer.material.SetTexture("_MainTex", cb_checked[0]);
            }
            else
            {
                cb_Tutorial.renderer.material.SetTexture("_MainTex", cb_unchecked[0]);
            }

            if (btnBack.renderer.material != txtBack[0])
            {
                btnBack.renderer.material.SetTexture("_MainTex", txtBack[0]);
            }

            optionsUI.renderer.material.SetTexture("_MainTex", LocalUI.optionsUI);
            cb_SoundUI.renderer.material.SetTexture("_MainTex", LocalUI.cbSound);

            if (btnCredits.renderer.material.mainTexture != LocalUI.btnCredits[0])
            {
                btnCredits.renderer.material.SetTexture("_MainTex", LocalUI.btnCredits[0]);
            }
        }

        // On screen ID 2 the tutorial checkbox is placed every frame: five sizes under the sound
        // box while the drop-down is open, three otherwise. size here holds the Screen.width / 8
        // left by Start, not the row size from Awake, so with a width of 800 each step is 100
        // rather than 96.
        if (MainMenu.currentScreenID == 2)
        {
            if (DropDown.isShowing == true)
            {
                cb_Tutorial.transform.localPosition = new Vector3(Screen.width / -2 + size / 2f, cb_Sound.transform.position.y - size * 5, -2);
            }
            else
            {
                cb_Tutorial.transform.localPosition = new Vector3(Screen.width / -2 + size / 2f, cb_Sound.transform.position.y - size * 3, -2);
            }
        }

        // The sky scrolls horizontally, and Screen.width / 3 is integer division. With a width of
        // 900 the offset grows by 1/300 per second and wraps to 0 once it passes 1, which takes
        // about 300 seconds.
        offset += Time.deltaTime / (Screen.width / 3);
        optionsSky.renderer.material.SetTextureOffset("_MainTex", new Vector2(offset, 0));

        if (offset > 1)
        {
            offset = 0;
        }

        // DropDown.refresh is a one-shot flag: the localised textures are reloaded once and the
        // flag is cleared here.
        if (DropDown.refresh == true)
        {
            optionsUI.renderer.material.SetTexture("_MainTex", LocalUI.optionsUI);
            cb_SoundUI.renderer.material.SetTexture("_MainTex", LocalUI.cbSound);
            btnCredits.renderer.material.SetTexture("_MainTex", LocalUI.btnCredits[0]);
            DropDown.refresh = false;
        }

        // While an ad is showing, each bottom button is raised by AdMob.adHeight. Comparing with
        // btnPosition applies the shift only while the button is still at its resting y, so it
        // does not repeat on later frames.
        if (AdMob.isShowingAd == true)
        {
            if (btnBack.transform.position.y == btnPosition)
            {
                btnBack.transform.position = new Vector3(btnBack.transform.position.x, btnPosition + AdMob.adHeight, btnBack.transform.position.z);
            }

            if (btnCredits.transform.position.y == btnPosition)
            {
                btnCredits.transform.position = new Vector3(btnCredits.transform.position.x, btnPosition + AdMob.adHeight, btnCredits.transform.position.z);
            }
        }
    }
    #endregion UnityMethods

    #region Custom Methods
    private void SetValues()
    {

    }

    /// <summary>
    /// Draws value as two digits. Values 0 to 9 get a leading 0, so 7 reads 07, and 10 reads 10.
    /// Outside 0..10 neither branch runs and the readout keeps its last textures.
    /// </summary>
    private void UpdateVolume()
    {
        if (value >= 0 && value < 10)
        {
            digits[0].renderer.material.SetTexture("_MainTex", numbers[0]);
            digits[1].renderer.material.SetTexture("_MainTex", numbers[(int)value]);
        }
        else if (value == 10)
        {
            digits[0].renderer.material.SetTexture("_MainTex", numbers[1]);
            digits[1].renderer.material.SetTexture("_MainTex", numbers[0]);
        }
    }
    #endregion Methods
}
