using System.Drawing.Imaging;

namespace ContrastPlugIn
{
	public class Contrast
	{
		private uint calcNewValue(uint colorValue, double colorFactor, uint pixValue, double factor, uint maxPixValue, double lookUpValue)
		{
			// Zero would divide by zero; it is raised to 1, so colorValue 10, lookUp 2, factor 1
			// gives 20.
			if (pixValue < 1) pixValue = 1;
			double Val = ((double)colorValue * lookUpValue / (double)pixValue) * factor;
			// Written as not-less-than so NaN also clamps to maxPixValue.
			if (!(Val < maxPixValue)) Val = maxPixValue;
			if (Val < 0) Val = 0.0;
			return (uint)Val;
		}
	}
}
