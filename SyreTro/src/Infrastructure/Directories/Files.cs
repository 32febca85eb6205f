/*
 * Specializes the library's generic Files base for this application's Paths and supplies the
 * project's resource manager. The static factories build it either from default paths or from a
 * given Paths.
 */
using SyreTro.Properties;
using BraveVel.Directories;
using System.Resources;

namespace SyreTro.Infrastructure.Directories
{
  using Properties;

  internal sealed class Files : Files<Paths>
  {
    #region Constructors & Destructors

    static Files()
    {
    }

    public Files(Paths path)
      : base(path)
    {
    }

    #endregion

    #region Properties

    /// <summary>
    /// Lets the base class look up resources from this project's resource file.
    /// </summary>
    protected override ResourceManager ResourceManager
    {
      get { return Resources.ResourceManager; }
    }

    #endregion

    #region Methods

    public static Files GetFiles()
    {
      var _Paths = Paths.GetPaths();
      var _Files = new Files(_Paths);
      return _Files;
    }

    public static Files GetFiles(Paths path)
    {
      var _Files = new Files(path);
      return _Files;
    }

    #endregion
  }
}
