using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Prism.Mvvm;
using System.Windows;
using System.Windows.Threading;
using System.Runtime.CompilerServices;

namespace Belrador.MVVM.Commands
{
  /// <summary>
  /// Provides the command implementation to bind to WPF buttons
  /// </summary>
  public class BelradorCommand : BindableBase, ICommand, IDisposable
  {
    #region Fields

    #region Public

    #endregion

    #region Protected

    /// <summary>
    /// Specifies whether the specified execute method requires the UI to invoke execution
    /// </summary>
    private readonly bool _isPerformedOnUI;

    /// <summary>
    /// Specifies the method that the application provides to determine whether the command can be executed
    /// </summary>
    protected readonly Func<object, bool> _canExecuteMethod;

    /// <summary>
    /// Specifies the method that the application provides to control the execution of the command
    /// </summary>
    protected readonly Func<object, Task> _executeMethod;

    #endregion

    #region Private

    /// <summary>
    /// Provides the backgroundworker for the command
    /// </summary>
    private BackgroundWorker _BackgroundWorker;

    /// <summary>
    /// Specifies whether the command is enabled
    /// </summary>
    private bool _IsEnabled;

    /// <summary>
    /// Specifies whether the command has been disposed
    /// </summary>
    private bool _Disposed;

    /// <summary>
    /// Specifies whether the command is currently busy
    /// </summary>
    private bool _IsBusy;

    #endregion

    #endregion

    #region Events

    #region Public

    /// <summary>
    /// Occurs when changes occur that affect whether or not the command should execute
    /// </summary>
    public event EventHandler CanExecuteChanged;

    /// <summary>
    /// Occurs once the execution of the command is completed
    /// </summary>
    public event EventHandler Completed;

    #endregion

    #region Private

    #endregion

    #endregion

    #region Properties

    #region Public

    /// <summary>
    /// Specifies whether the command is enabled
    /// </summary>
    public bool IsEnabled
    {
      get { return _IsEnabled; }
      private set { SetProperty( ref _IsEnabled, value ); }
    }

    #endregion

    #region Protected

    #endregion

    #region Private

    /// <summary>
    /// Specifies whether the command is currently busy
    /// </summary>
    public bool IsBusy
    {
      get { return _IsBusy; }
      private set { SetProperty( ref _IsBusy, value ); }
    }
    #endregion

    #endregion

    #region Constructors

    #region Public

    public BelradorCommand( Action<object> executeMethod )
    {
      // Wraps the synchronous action so every constructor stores the same Func<object, Task>
      // shape; the completed task is returned immediately and is never awaited.
      _executeMethod = ( parameter ) =>
      {
        executeMethod( parameter );
        return Task.Delay( 0 );
      };
      _canExecuteMethod = null;
      _isPerformedOnUI = false;
      Initialize();
    }

    public BelradorCommand( Action<object> executeMethod, bool isPerformedOnUI )
    {
      _executeMethod = ( parameter ) =>
      {
        executeMethod( parameter );
        return Task.Delay( 0 );
      };
      _canExecuteMethod = null;
      _isPerformedOnUI = isPerformedOnUI;
      Initialize();
    }

    public BelradorCommand( Action<object> executeMethod, Func<object, bool> canExecuteMethod )
    {
      _executeMethod = ( parameter ) =>
      {
        executeMethod( parameter );
        return Task.Delay( 0 );
      };
      // Wrapped in a lambda so a null canExecuteMethod only fails when CanExecute is first
      // evaluated, not here.
      _canExecuteMethod = ( parameter ) => canExecuteMethod( parameter );
      _isPerformedOnUI = false;
      Initialize();
    }

    public BelradorCommand( Action<object> executeMethod, Func<object, bool> canExecuteMethod, bool isPerformedOnUI )
    {
      _executeMethod = ( parameter ) =>
      {
        executeMethod( parameter );
        return Task.Delay( 0 );
      };
      _canExecuteMethod = ( parameter ) => canExecuteMethod( parameter );
      _isPerformedOnUI = isPerformedOnUI;
      Initialize();
    }

    #endregion

    #endregion

    #region Destructors

    /// <summary>
    /// Deconstructor of this command
    /// </summary>
    ~BelradorCommand()
    {
      Dispose( false );
    }

    #endregion

    #region Events

    #region Public

    #endregion

    #region Protected

    #endregion

    #region Private

    #endregion

    #endregion

    #region Overridden Methods

    #region Public

    /// <summary>
    /// Determines whether the command can execute in it's current state
    /// </summary>
    /// <param name="parameter">Data used by the command</param>
    /// <returns>true if this command can be executed; otherwise false</returns>
    public bool CanExecute( object parameter )
    {
      // Order matters: a command that was disabled, disposed (worker set to null) or is still
      // running reports false before the caller's predicate is consulted.
      if ( IsEnabled == false )
      {
        return false;
      }

      if ( _BackgroundWorker == null )
      {
        return false;
      }

      if ( _BackgroundWorker.IsBusy == true )
      {
        return false;
      }

      return _canExecuteMethod == null || _canExecuteMethod( parameter ) == true;
    }

    /// <summary>
    /// Executes the command with the provided parameter
    /// </summary>
    /// <param name="parameter">Data used by the command</param>
    public void Execute( object parameter )
    {
      if ( _executeMethod != null )
      {
        // Guards against a second RunWorkerAsync while one is running, which BackgroundWorker
        // would reject with an exception; a repeated click is simply ignored.
        if ( _BackgroundWorker.IsBusy == false )
        {
          _BackgroundWorker.RunWorkerAsync( parameter );
        }
      }
    }

    /// <summary>
    /// Causes the command to evaluate IsEnabled in it's current state
    /// </summary>
    public void RaiseCanExecuteChanged()
    {
      // Marshals to the UI dispatcher because this is also called from the worker thread in
      // DoWork; with no running Application, nothing is raised.
      if ( CanExecuteChanged != null && Application.Current != null && Application.Current.Dispatcher != null )
      {
        Application.Current.Dispatcher.Invoke( () => CanExecuteChanged( null, new EventArgs() ) );
      }
    }

    /// <summary>
    /// Raises the Completed event on the UI thread
    /// </summary>
    private void RaiseCompleted()
    {
      if ( Completed != null && Application.Current != null && Application.Current.Dispatcher != null )
      {
        Application.Current.Dispatcher.Invoke( () => Completed( null, new EventArgs() ) );
      }
    }

    /// <summary>
    /// Disables the command
    /// </summary>
    public void Disable()
    {
      SetIsEnabled( false );
    }

    /// <summary>
    /// Enables the command
    /// </summary>
    public void Enable()
    {
      SetIsEnabled( true );
    }

    #endregion

    #region Protected

    #endregion

    #region Private

    /// <summary>
    /// IsEnabled is set before notifying so that handlers calling CanExecute already see the new
    /// state.
    /// </summary>
    private void SetIsEnabled( bool value )
    {
      IsEnabled = value;
      RaiseCanExecuteChanged();
    }

    #endregion

    #endregion

    #region Internal/Public Methods

    #region Public

    #endregion

    #region Protected

    /// <summary>
    /// Disposing drops the worker, after which CanExecute always returns false and Execute would
    /// throw on the null worker.
    /// </summary>
    protected virtual void Dispose( bool disposing )
    {
      if ( _Disposed == true )
      {
        return;
      }

      if ( disposing == true )
      {
        UnsubscribeFromEvents();

        if ( _BackgroundWorker != null )
        {
          _BackgroundWorker.Dispose();
        }
        _BackgroundWorker = null;
      }
      // Indicate that the instance has been disposed
      _Disposed = true;
    }

    #endregion

    #region Private

    private void Initialize()
    {
      IsEnabled = true;
      // A single worker per command means at most one execution runs at a time.
      _BackgroundWorker = new BackgroundWorker() { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
      SubscribeToEvents();
    }

    /// <summary>
    /// Subscribes to this object's events
    /// </summary>
    private void SubscribeToEvents()
    {
      if ( _BackgroundWorker != null )
      {
        _BackgroundWorker.DoWork += bgMain_DoWork;
        _BackgroundWorker.ProgressChanged += bgMain_ProgressChanged;
        _BackgroundWorker.RunWorkerCompleted += bgMain_RunWorkerCompleted;
      }
    }

    /// <summary>
    /// Unsubscribes from this object's events
    /// </summary>
    private void UnsubscribeFromEvents()
    {
      if ( _BackgroundWorker != null )
      {
        _BackgroundWorker.DoWork -= bgMain_DoWork;
        _BackgroundWorker.ProgressChanged -= bgMain_ProgressChanged;
        _BackgroundWorker.RunWorkerCompleted -= bgMain_RunWorkerCompleted;
      }
    }

    #endregion

    #endregion

    #region Event Handlers

    #region bgMain

    /// <summary>
    /// Occurs when the backgroundworker starts execution
    /// </summary>
    /// <param name="sender">Object raising this event</param>
    /// <param name="e">DoWorkEventArgs for this event</param>
    private void bgMain_DoWork( object sender, DoWorkEventArgs e )
    {
      // Runs on the worker thread; IsBusy is set before the change notice so that dependent
      // commands see the busy state when they re-query.
      IsBusy = true;
      RaiseCanExecuteChanged();
      if ( _isPerformedOnUI == false )
      {
        _executeMethod( e.Argument );
      }
      else
      {
        // Dispatcher.Invoke blocks the worker until the action finishes on the UI thread, so
        // RunWorkerCompleted still fires only after the work is done.
        Application.Current.Dispatcher.Invoke( _executeMethod, e.Argument );
      }

      e.Result = true;
    }

    /// <summary>
    /// Occurs when the execution progress of the backgroundworker progresses
    /// </summary>
    /// <param name="sender">Object raising this event</param>
    /// <param name="e">ProgressChangedEventArgs for this event</param>       
    private void bgMain_ProgressChanged( object sender, ProgressChangedEventArgs e )
    {

    }

    /// <summary>
    /// Occurs when the backgroundworker finishes execution
    /// </summary>
    /// <param name="sender">Object raising this event</param>
    /// <param name="e">RunWorkerCompletedEventArgs for this event</param>
    private void bgMain_RunWorkerCompleted( object sender, RunWorkerCompletedEventArgs e )
    {
      // BackgroundWorker raises this on the thread that started it, normally the UI thread; any
      // exception from the action is traced here, and Completed is still raised so that the
      // busy state is released.
      IsBusy = false;
      RaiseCanExecuteChanged();
      if ( e.Error != null )
      {
        System.Diagnostics.Trace.WriteLine( e.Error );
      }
      RaiseCompleted();
    }

    #endregion

    #endregion

    #region IDisposable Members and Helpers

    #region Public

    public void Dispose()
    {
      Dispose( true );
      GC.SuppressFinalize( this );
    }

    #endregion
    #endregion
  }
}
