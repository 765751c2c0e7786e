// Stand-in for FFImageLoading.Work's ITransformation: what CachedImage.Transformations holds.
namespace FFImageLoading.Work
{
    public interface ITransformation
    {
    }
}
