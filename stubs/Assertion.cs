// Stand-in for NUnit 2's NUnit.Framework.Assertion, which NUnitTest.cs calls and no served NUnit
// holds any more: the two calls it makes, handed on to NUnit 3's Assert.
namespace NUnit.Framework
{
	public class Assertion
	{
		public static void AssertEquals(string message, object expected, object actual)
		{
			Assert.AreEqual(expected, actual, message);
		}

		public static void AssertNotNull(string message, object anObject)
		{
			Assert.IsNotNull(anObject, message);
		}
	}
}
