/*
 * Source is an optical unit whose position and name are set by its constructor.
 */
namespace SelmeRa.RGQDeviceController.Device
{
    public class Source : OpticalUnit
    {
        #region Constructors

        public Source(int position, string name)
        {
            this.Position = position;
            this.Name = name;
        }
        #endregion
    }
}
