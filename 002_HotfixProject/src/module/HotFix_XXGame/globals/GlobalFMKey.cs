namespace HotFix_XXGame.globals
{
    /**
     * 键盘事件
     * */
	public enum GlobalFMKey
	{
		NONE=0,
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
