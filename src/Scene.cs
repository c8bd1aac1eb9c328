using UnityEngine;

public class Scene : BaseBehavior
{
    /// <summary>
    /// A Scene's Awake message receives a call before all objects are initialized in the scene
    /// </summary>
    protected virtual void Awake()
    {
        // Reading Instance during Awake touches the input manager before any Start in the scene
        // uses it.
        _ = InputManager.Instance;
    }
}
