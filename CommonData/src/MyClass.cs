/*
 * Declares an empty class whose constructor does nothing.
 */
namespace CommonData
{
	public class MyClass
	{
		public MyClass ()
		{
		}
	}
}
