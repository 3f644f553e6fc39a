namespace LedshowYQ
{
    /// <summary>
    /// TreeNode.Level of the program tree seen from a screen: 1 the screen, 2 a program, 3 an area
    /// (0 is the root).
    /// </summary>
    public enum TreeNodeLevelEnum
    {
        PROJECT = 1,
        SCREEN = 2,
        PROGRAM = 3
    }
}
