using System;
using Prism.Mvvm;
using Belrador.MVVM.Commands;

namespace Belrador.MVVM.Process.Commands
{
  /// <summary>
  /// Provides a base implementation of a command and command event handling system
  /// </summary>
  public sealed class ProcessCommands : BindableBase, IProcessCommands
  {
    #region Fields

    /// <summary>
    /// Backing field for the StartCanExecuteFunction Property
    /// </summary>
    private Func<bool> _StartCanExecuteFunction;

    private Func<object, bool> _Process;

    #endregion     

    #region Events

    /// <summary>
    /// Occurs when the execution of the start command is complete
    /// </summary>
    public event EventHandler Completed;

    /// <summary>
    /// Occurs after the skip command is executed
    /// </summary>
    public event EventHandler SkipCommandExecuted;

    /// <summary>
    /// Occurs before the skip command is executed
    /// </summary>
    public event EventHandler SkipCommandExecuting;

    /// <summary>
    /// Occurs after the start command has been executed
    /// </summary>
    public event EventHandler StartCommandExecuted;

    /// <summary>
    /// Occurs before the start command is executed
    /// </summary>
    public event EventHandler StartCommandExecuting;

    /// <summary>
    /// Occurs after the stop command has been executed
    /// </summary>
    public event EventHandler StopCommandExecuted;

    /// <summary>
    /// Occurs before the stop command is executed
    /// </summary>
    public event EventHandler StopCommandExecuting;

    #endregion

    #region Properties      

    /// <summary>
    /// Gets SkipCommand for the Debugger
    /// </summary>
    public BelradorCommand SkipCommand { get; private set; }

    /// <summary>
    /// Gets the StartCommand for the debugger
    /// </summary>
    public BelradorCommand StartCommand { get; private set; }

    /// <summary>
    /// Gets the StopCommand for the debugger
    /// </summary>
    public BelradorCommand StopCommand { get; private set; }

    /// <summary>
    /// Gets or sets whether the Ionizer is busy executing a long running operation such as Start or Stop
    /// </summary>
    public bool IsBusy { get { return StartCommand.IsBusy; } }

    #endregion

    #region Constructors
    /// <summary>
    /// Initializes a new instance of the ProcessCommands class
    /// </summary>     
    /// <param name="process">Method</param>
    public ProcessCommands( Func<object, bool> process )
    {
      _Process = process;
      Initialize();
    }

    /// <summary>
    /// Will set the method to determine whether the startcommand can execute
    /// </summary>
    /// <param name="startCanExecuteFunction">Method to determine whether the command can execute</param>
    public void SetStartCanExecuteFunction( Func<bool> startCanExecuteFunction )
    {
      // Only the first non-null function is kept, so one passed to the constructor cannot be
      // replaced later.
      if ( _StartCanExecuteFunction == null )
      {
        _StartCanExecuteFunction = startCanExecuteFunction;
      }
    }

    /// <summary>
    /// Initializes a new instance of the ProcessCommands class
    /// </summary>       
    /// <param name="process">Method to call on start</param>
    /// <param name="startCanExecuteFunction">Method to determine whether an order can be executed</param>
    public ProcessCommands( Func<object, bool> process, Func<bool> startCanExecuteFunction )
    {
      _Process = process;
      _StartCanExecuteFunction = startCanExecuteFunction;

      Initialize();
    }

    #endregion

    #region Methods

    /// <summary>
    /// Disables all of the commands within this instance
    /// </summary>
    public void DisableAllCommands()
    {
      StopCommand.Disable();

      SkipCommand.Disable();

      StartCommand.Disable();
    }

    /// <summary>
    /// Enables all of the commands within this instance
    /// </summary>
    public void EnableAllCommands()
    {
      StopCommand.Enable();

      SkipCommand.Enable();

      StartCommand.Enable();
    }
    #endregion

    #region Private Methods

    /// <summary>
    /// Initializes the concrentricity process commands
    /// </summary>
    private void Initialize()
    {
      // Start must be assigned first: the Skip and Stop predicates check StartCommand for null and
      // read its IsBusy.
      StartCommand = new BelradorCommand( StartExecute, StartCanExecute );

      SkipCommand = new BelradorCommand( SkipExecute, SkipCanExecute );

      StopCommand = new BelradorCommand( StopExecute, StopCanExecute );

      // Skip and Stop depend on Start's busy state, so they are re-queried whenever Start's state
      // changes.
      StartCommand.CanExecuteChanged += StartCommand_CanExecuteChanged;

      StartCommand.Completed += StartCommand_Completed;
    }

    /// <summary>
    /// Method to Execute the function to determine whether the StartCommand can execute
    /// </summary>
    /// <returns>true if the StartCommand can execute, false if it cannot</returns>
    private bool InvokeStartCanExecuteFunction()
    {
      return _StartCanExecuteFunction.Invoke();
    }

    /// <summary>
    /// Determines whether the SkipCommand can execute or not
    /// </summary>
    /// <param name="obj">Value of the execution flag passed onto the command as a parameter</param>
    /// <returns>true if the SkipCommand can execute, false otherwise</returns>
    private bool SkipCanExecute( object obj )
    {
      //
      // If the StartCommand hasn't issued yet, then void out
      //
      if ( StartCommand == null )
      {
        return false;
      }
      //
      // Only while the StartCommand is busy can this command execute
      //
      if ( StartCommand.IsBusy == true )
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Executes the SkipCommand
    /// </summary>
    /// <param name="obj">Parameter for the command if applicable</param>
    private void SkipExecute( object obj )
    {
      //
      // Notify the listeners that we are about to execute the skip command
      //
      if ( SkipCommandExecuting != null )
      {
        SkipCommandExecuting( this, new EventArgs() );
      }
      //
      // Update the buttons to make sure they reflect the corret states
      //
      UpdateButtonsRaiseCanExecuteChanged();
      //
      // Notify the listeners that the skip command has been invoked
      //
      if ( SkipCommandExecuted != null )
      {
        SkipCommandExecuted( this, new EventArgs() );
      }
    }

    /// <summary>
    /// Method to determine whether the StartCommand can execute or not
    /// </summary>
    /// <param name="obj">Parameter for the command</param>
    /// <returns>true if the StartCommand can execute, false otherwise</returns>
    private bool StartCanExecute( object obj )
    {
      //
      // If the StartCommand is busy, then this command can't execute
      //
      if ( StartCommand != null && StartCommand.IsBusy == true )
      {
        // If StartCommand is null, the first check falls through and the second one throws
        // NullReferenceException.
        return false;
      }
      //
      // If the StartCommand is not enabled, then return false
      //
      if ( StartCommand.IsEnabled == false )
      {
        return false;
      }
      //
      // Make sure that the method to determine whether the command can execute or not is present and non-null
      //
      return _StartCanExecuteFunction == null || InvokeStartCanExecuteFunction();
    }

    /// <summary>
    /// Occurs whenever the canexecute method of the start command is called
    /// </summary>
    /// <param name="sender">Object raising this event</param>
    /// <param name="e">EventArgs for this event</param>
    private void StartCommand_CanExecuteChanged( object sender, EventArgs e )
    {
      // Runs on the UI thread because BelradorCommand raises this through Dispatcher.Invoke.
      SkipCommand.RaiseCanExecuteChanged();
      StopCommand.RaiseCanExecuteChanged();
    }

    /// <summary>
    /// Occurs after the start command has completed
    /// </summary>
    /// <param name="sender">Object raising this event</param>
    /// <param name="e">EventArgs for this event</param>
    private void StartCommand_Completed( object sender, EventArgs e )
    {
      if ( Completed != null )
      {
        Completed( this, e );
      }
      //
      // Notify that the IsBusy state has changed
      //
      OnPropertyChanged( "IsBusy" );
    }

    /// <summary>
    /// Executes the StartCommand
    /// </summary>
    private void StartExecute( object obj )
    {
      // This runs on the worker thread, so the Executing and Executed handlers also run off the UI
      // thread.
      if ( _Process != null )
      {
        //
        // Notify this instance that the start command is about to occur and the 
        // properties on this instance should notify that property changes have 
        // been affected
        //
        if ( StartCommandExecuting != null )
        {
          StartCommandExecuting( this, new EventArgs() );
        }
        //
        // Notify that the IsBusy state has changed
        //
        OnPropertyChanged( "IsBusy" );
        //
        // Run the process provided to this instance
        //
        Start(obj);
        //
        // Notify this instance that the command has been started or stopped and that
        // the properties on this instance should notify that property changes
        // and they have either been affected by start or stop command
        //

        if ( StartCommandExecuted != null )
        {
          StartCommandExecuted( this, new EventArgs() );
        }
        //
        // Notify that the IsBusy state has changed
        //
        OnPropertyChanged( "IsBusy" );
      }
    }

    private void Start(object obj)
    {
      // The bool returned by the process is discarded and does not affect Completed.
      _Process(obj);
    }

    /// <summary>
    /// Determines whether the StopCommand can execute or not
    /// </summary>
    /// <param name="obj">Value of the execution flag passed onto the command as a parameter</param>
    /// <returns>true if the StopCommand can execute, false otherwise</returns>
    private bool StopCanExecute( object obj )
    {
      //
      // If the StartCommand hasn't issued yet, then void out
      //
      if ( StartCommand == null )
      {
        return false;
      }
      //
      // Only while the StartCommand is busy can this command execute
      //
      if ( StartCommand.IsBusy == true )
      {
        // Skip and Stop use the same rule: they can be run only while Start is busy.
        return true;
      }

      return false;
    }

    /// <summary>
    /// Executes the StopCommand
    /// </summary>
    private void StopExecute( object obj )
    {
      if ( StopCommandExecuting != null )
      {
        StopCommandExecuting( this, new EventArgs() );
      }
      //
      // Update the buttons to make sure they reflect the correct states
      //
      UpdateButtonsRaiseCanExecuteChanged();
      //
      // Notify the listeners that the stop command has been invoked
      //
      if ( StopCommandExecuted != null )
      {
        StopCommandExecuted( this, new EventArgs() );
      }
    }


    /// <summary>
    /// Updates the buttons and raises their can execute changed events
    /// </summary>
    private void UpdateButtonsRaiseCanExecuteChanged()
    {
      StartCommand.RaiseCanExecuteChanged();

      SkipCommand.RaiseCanExecuteChanged();

      StopCommand.RaiseCanExecuteChanged();
    }

    #endregion
  }
}
