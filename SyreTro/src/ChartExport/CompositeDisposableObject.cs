using System;
using System.Collections.Generic;
namespace SyreTro.ChartExport
{
  /// <summary>
  /// Holds several scopes (position, clip, opacity) and disposes them together, last added first,
  /// so each restores the state that was in force when it was taken.
  /// </summary>
  internal class CompositeDisposableObject : IDisposable
  {
    private readonly List<IDisposable> disposables = new List<IDisposable>();

    internal void Add(IDisposable disposable)
    {
      if (disposable != null)
        this.disposables.Add(disposable);
    }

    public void Dispose()
    {
      for (int i = this.disposables.Count - 1; i >= 0; i--)
        this.disposables[i].Dispose();
      this.disposables.Clear();
    }
  }
}
