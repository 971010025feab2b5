using UnityEngine;

/// <summary>
/// Sizes this object in pixels and places its centre from the chosen anchors, with 0 at the screen
/// centre.
/// </summary>
public class DrawBackground : MonoBehaviour {
    // -------------------
    // Class Atributes
    // -------------------

    // Public enums to choose from
    public enum Anchor { Top, Center, Bottom, Left, Right, Middle }
    public enum ImageDimension { Original, FitToScreen, PixelPerfect }

    // -------------------
    // Atributes Reference
    // Private Atributes
    float height;                                           // Stores the objects height size in pixels
    float width;                                            // Stores the objects width size in pixels
    float horizontalPos;                                     // Stores the X axis position in pixels
    float verticalPos;                                     // Stores the Y axis position in pixels
    
    // Public Atributes (Serialized Atributes are public because they will be used in other scripts)
    public Anchor horizontal;                               // Serialized Atribute that stores which horizontal position was selected
    public Anchor vertical;                                 // Serialized Atribute that stores which vertical position was selected
    public ImageDimension imageDimension;                   // Serialized Atribute that stores which kind of image dimention was selected
    // -------------------

    // -------------------
    // Method Awake
    // Called when the gameObject is initialized
    void Awake ()
    {
        // Adjust the image dimension of the attached object based on the imageDimension varibale
        switch(imageDimension) {
            case ImageDimension.Original:
                width = Screen.width;
                // Keeps a 16:9 portrait ratio from the screen width, truncated to whole pixels:
                // 720 wide gives 1280 high.
                height = (int) (width * 1.7777778f);
                break;
            case ImageDimension.FitToScreen:
                height = Screen.height;
                // Works out to the full screen size.
                width = height * Screen.width / Screen.height;
                break;
            case ImageDimension.PixelPerfect:
                // Fixed size whatever the screen is.
                height = 1280;
                width = 720;
                break;
        }

        // Adjust the position of the attached object based on the horizontal variable
        switch(horizontal) {
            case Anchor.Left:
                horizontalPos = Screen.width / -2 + width / 2f;
                break;
            case Anchor.Right:
                horizontalPos = Screen.width / 2 - width / 2f;
                break;
            case Anchor.Middle:
                horizontalPos = 0;
                break;
            // Any non-horizontal anchor leaves horizontalPos at 0, the same as Middle.
            default:
                Debug.Log ("ERROR: The selected anchor for " + gameObject.name + " is not a horizontal anchor.");
                break;
        }

        // Adjust the position of the attached object based on the vertical variable
        switch(vertical) {
            // Top edge of the image meets the top of the screen: a 1280 high screen and 1000 high
            // image give 640 - 500 = 140.
            case Anchor.Top:
                verticalPos = Screen.height / 2 - height / 2f;
                break;
            case Anchor.Bottom:
                verticalPos = Screen.height / -2 + height / 2f;
                break;
            case Anchor.Center:
                verticalPos = 0;
                break;
            // Any non-vertical anchor leaves verticalPos at 0, the same as Center.
            default:
                Debug.Log ("ERROR: The selected anchor for " + gameObject.name + " is not a vertical anchor.");
                break;
        }

        // Applies the calculated Vector3 for the position and scale of the attached object acordingly
        transform.position = new Vector3 (horizontalPos, verticalPos, transform.position.z); 
        transform.localScale = new Vector3 (width, height, 1);
    }
    // -------------------
}
