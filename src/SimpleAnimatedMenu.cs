using UnityEngine;

/// <summary>
/// Base of the game's panels; the animation clip that plays on showing belongs to the scene.
/// </summary>
public class SimpleAnimatedMenu : MonoBehaviour
{
    public virtual void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
