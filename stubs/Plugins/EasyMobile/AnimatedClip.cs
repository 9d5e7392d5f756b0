// Stand-in for Easy Mobile's AnimatedClip (a recorded GIF clip): only the type IClipPlayer names.
namespace EasyMobile
{
    public class AnimatedClip
    {
    }
}
