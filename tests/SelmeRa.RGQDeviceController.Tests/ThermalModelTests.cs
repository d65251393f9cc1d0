/*
 * Unit tests for three helpers from the thermal model: linear interpolation in both directions,
 * condensing an attribute matrix, and the symmetric difference of two sets.
 */
using System.Collections.Generic;
using System.Linq;
using SelmeRa.RGQDeviceController.Common.Interpolator;
using SelmeRa.RGQDeviceController.Common.Types;
using SelmeRa.RGQDeviceController.Device.ThermalModel;
using Xunit;

namespace SelmeRa.RGQDeviceController.Tests
{
    public class ThermalModelTests
    {
        [Fact]
        public void TheInterpolatorLooksUpAReplacedPointAndAnOnlyPoint()
        {
            var interpolator = new Interpolator(false);
            interpolator.AddPoint(0, 0);
            interpolator.AddPoint(10, 100);
            // Between (0,0) and (10,100), x = 5 gives 50 and y = 50 gives 5.
            Assert.Equal(50, interpolator.LookupY(5));
            Assert.Equal(5, interpolator.LookupX(50));

            interpolator[1] = new PointPair(10, 200);
            // After replacing the second point with (10,200), the slope doubles: x = 5 gives 100
            // and y = 50 gives 2.5.
            Assert.Equal(100, interpolator.LookupY(5));
            Assert.Equal(2.5, interpolator.LookupX(50));

            var single = new Interpolator(false);
            single.AddPoint(10, 100);
            // With a single point, every lookup returns that point's value, on either side of it.
            Assert.Equal(new[] { 100.0, 100 }, new[] { single.LookupY(5), single.LookupY(15) });
            Assert.Equal(new[] { 10.0, 10 }, new[] { single.LookupX(50), single.LookupX(150) });
        }

        [Fact]
        public void CondensingSkipsAGroupWithoutTheValueAndAnElementPrintsWithItsAttributes()
        {
            var matrix = new SMatrix<double>();
            matrix.Elements.Add(new SMatrixElement<double>(new Dictionary<string, string> { { "Type", "Heating" }, { "Volume", "10" } }, 1));
            matrix.Elements.Add(new SMatrixElement<double>(new Dictionary<string, string> { { "Type", "Cooling" }, { "Volume", "20" } }, 2));

            matrix.CondenseAttribute("Type", "Heating");

            // The element whose group has Type = Cooling lacks the value "Heating", so only the
            // element with value 1 is kept.
            Assert.Equal(1, Assert.Single(matrix.Elements).Value);
            var element = new SMatrixElement<string>(new Dictionary<string, string> { { "Type", "Heating" }, { "Volume", "10" } }, null);
            // A null value prints as nothing after the "=".
            Assert.Equal("SMatrixAttributeDictionary( Type = Heating, Volume = 10)=", element.ToString());
        }

        [Fact]
        public void TheSymmetricDifferenceCountsAnItemOnceWhateverItsRepeats()
        {
            // The item 2 appears in both inputs and drops out. The item 3 is reported once even
            // though it appears twice. The result is sorted because its order is not part of the
            // check.
            Assert.Equal(new[] { 1, 3 }, Set<int>.Exclusive(new[] { 1, 2 }, new[] { 2, 3, 3 }).OrderBy(item => item));
        }
    }
}
