/*
 * List orientation choice: StyleHorz is 0 and StyleVert is 1.
 */
namespace CTLISTBARLib
{
	public enum enumListStyle
	{
		StyleHorz,
		StyleVert
	}
}
