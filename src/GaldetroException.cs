using System;

namespace GALDETRO
{
    /// <summary>
    /// Thrown by the game's scripts when they are set up wrongly, for example a follower with no
    /// target.
    /// </summary>
    public class GaldetroException : Exception
    {
    }
}
