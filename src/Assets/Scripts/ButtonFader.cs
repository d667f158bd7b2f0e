using UnityEngine;

public class ButtonFader : MonoBehaviour
{
    //gray = true: the gray overlay covers its button and takes its taps; false: the button is free
    public void EnableGray(bool gray)
    {
        gameObject.SetActive(gray);
    }
}
