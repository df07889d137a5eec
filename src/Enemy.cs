/// <summary>
/// Contract for enemies that are reset through a parameterless Init.
/// </summary>
interface Enemy {
	void Init();
}
