/*
 * Provides a DrawingVisual that draws edges aliased from construction and lets callers set its
 * bitmap scaling mode, which Visual otherwise exposes only to subclasses.
 */
using System.Windows.Media;

namespace PrintEngine.Common
{
   public class SyranexDrawingVisual : DrawingVisual
   {
      public SyranexDrawingVisual()
      {
         VisualEdgeMode = EdgeMode.Aliased;
      }

      public void SetVisualBitmapScalingMode(BitmapScalingMode bsm)
      {
         VisualBitmapScalingMode = bsm;
      }
   }
}
