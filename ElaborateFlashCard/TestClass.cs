					
/*
 * An internal class with an empty constructor and empty method.
 */
namespace CardDefinition
{
	internal class TestClass
	{
		public TestClass()
		{
		}
		
		public void TestMethod()
		{
		}
	}
}
