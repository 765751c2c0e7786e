// Stand-in for FFImageLoading.Transformations' RoundedTransformation: the corner radius and crop ratios of a rounded image.
using FFImageLoading.Work;

namespace FFImageLoading.Transformations
{
    public class RoundedTransformation : ITransformation
    {
        public double Radius { get; set; }
        public double CropWidthRatio { get; set; }
        public double CropHeightRatio { get; set; }
    }
}
