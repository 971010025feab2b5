using UnityEngine;

/// <summary>
/// Frame time read from real time, so it is not scaled by Time.timeScale and keeps advancing when
/// it is 0.
/// </summary>
public class GameTime : MonoBehaviour {
    // -------------------
    // Class Atributes
    // -------------------
    // Atributes Reference
    float currentFrame;                             // Stores the current value of Time.realtimeSinceStartup
    float lastFrame;                                // Stores the last value of currentFrame
    public static float deltaTime;                  // Stores the value of currentFrame minus lastFrame
    // -------------------

    // -------------------
    // Method Update
    // Called every frame if the gameobject is enabled
    void Update ()
    {
        // Calculates the deltaTime by comparing a current frame time with the last frame time
        currentFrame = Time.realtimeSinceStartup;
        deltaTime = currentFrame - lastFrame;
        lastFrame = currentFrame;
    }
    // -------------------
}
