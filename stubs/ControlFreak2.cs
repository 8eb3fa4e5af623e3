// Stand-in for ControlFreak2's touch input: no touch controls here, so it hands on to Input.
namespace ControlFreak2
{
    public static class CF2Input
    {
        public static float GetAxisRaw(string axisName)
        {
            return UnityEngine.Input.GetAxisRaw(axisName);
        }
    }
}
