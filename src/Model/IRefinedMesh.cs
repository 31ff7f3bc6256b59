namespace RaldeLix.Model
{
    public interface IRefinedMesh : ISurfaceEntity
    {
        /// <summary>
        /// Gets the ratio
        /// </summary>
        double Ratio { get; set; }
    }
}
