/*
 * Border styles, valued 0 to 3 in declaration order.
 */
namespace CTLISTBARLib
{
	public enum enumBorder
	{
		BorderRegular,
		BorderNone,
		BorderRaised,
		BorderLowered
	}
}
