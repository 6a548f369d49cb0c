// A plain stand-in for Unity's UI namespace, which StandardLineMode.cs names; it holds nothing the project calls.
namespace UnityEngine.UI
{
    /// <summary>
    /// No members, unlike Unity's Button with its onClick event.
    /// </summary>
    public class Button
    {
    }
}
