/*
 * Keyboard key codes: NONE is -1, and the others count up from 1.
 */
namespace HotFix_XXGame.globals
{
    /**
     * 键盘事件
     * */
	public enum GlobalFMKey
	{
		NONE=-1,
		XX=1,
		HF,
		JS,
		LJ,
		FJ,
		FS,
		DZ,
        XT
	}
}
