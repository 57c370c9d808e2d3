namespace ControllerLib.Business.Scales
{
    /// <summary>
    /// Base of a station's scale attribute sets; RubberScaleAttribute derives from it.
    /// </summary>
    public class ScaleAttribute
    {
    }
}
