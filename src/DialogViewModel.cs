using System;
using App;

/// <summary>
/// Provides view model of a dialog that edits a single value.
/// </summary>
internal sealed class DialogViewModel : NotifyingBase, IDialogResult<ConfirmChoice>
{
    /// <summary>
    /// Provides dialog context.
    /// </summary>
    public DialogContext Context;

    /// <summary>
    /// Provides properties and methods that defines a label to show.
    /// </summary>
    private readonly string m_labelMessage;

    /// <summary>
    /// Provides function that converts text to value.
    /// </summary>
    private readonly Func<string, object?> m_ruleRetriever;

    /// <summary>
    /// Provides function that checks for errors.
    /// </summary>
    private readonly Func<string, string?> m_validationTester;

    /// <summary>
    /// Provides result.
    /// </summary>
    private ConfirmChoice m_result;

    /// <summary>
    /// Provides controller that handles closing.
    /// </summary>
    private Action? m_closeAction;

    /// <summary>
    /// Provides textual representation of field value.
    /// </summary>
    private string m_text = string.Empty;

    /// <summary>
    /// Initializes new instance of dialog view model.
    /// </summary>
    /// <param name="l">Define a label to show.</param>
    /// <param name="p">Converts text to value.</param>
    /// <param name="v">Checks for errors.</param>
    public DialogViewModel(string l, Func<string, object?> p, Func<string, string?> v)
    {
        this.m_labelMessage = l;
        var retriever = p;
        if (p is null)
        {
            throw new ArgumentNullException(nameof(p));
        }

        this.m_ruleRetriever = retriever;
        var tester = v;
        if (v is null)
        {
            throw new ArgumentNullException(nameof(v));
        }

        this.m_validationTester = tester;
    }

    /// <summary>
    /// Gets label to show.
    /// </summary>
    public string LabelMessage
    {
        get
        {
            var @this = this;

            var label = @this.m_labelMessage;

            return label;
        }
    }

    /// <summary>
    /// Gets or sets textual representation of field value.
    /// </summary>
    public string Text
    {
        get => this.m_text;

        set
        {
            if (this.m_text == value)
            {
                return;
            }

            this.m_text = value;
            this.OnPropertyChanged(nameof(this.Text));
            this.RaiseErrorsChanged();
        }
    }

    /// <summary>
    /// Gets actual value based on text representation.
    /// </summary>
    public object? Value
    {
        get
        {
            var @this = this;

            var value = @this.m_ruleRetriever(@this.Text);

            return value;
        }
    }

    /// <summary>
    /// Tests text representation for errors and return possible error message.
    /// </summary>
    /// <param name="columnName">Name of column in visual representation.</param>
    protected override string GetPropertyError(string columnName)
    {
        if (columnName != nameof(Text))
        {
            return string.Empty;
        }

        string? result;

        try
        {
            string? error = this.m_validationTester(this.Text);
            if (string.IsNullOrEmpty(error))
            {
                _ = this.Value;
                string? empty = string.Empty;

                result = empty;
            }
            else
            {
                result = error;
            }
        }
        catch (Exception ex)
        {
            result = "Exception: " + ex.Message;
        }

        return result;
    }

    /// <summary>
    /// Gets a command that applies modification.
    /// </summary>
    public RelayCommand OkCommand
    {
        get
        {
            var @this = this;

            var okAction = new Action<object>(@this.OnOk);
            var canOk = new Predicate<object>(this.CanOk);
            var command = new RelayCommand(okAction, canOk);

            return command;
        }
    }

    /// <summary>
    /// Gets a command that cancels modification.
    /// </summary>
    public RelayCommand CancelCommand
    {
        get
        {
            var @this = this;

            var cancelAction = new Action<object>(@this.OnCancel);
            var command = new RelayCommand(cancelAction, null);

            return command;
        }
    }

    /// <summary>
    /// Gets a value indicating whether value contains error.
    /// </summary>
    public override bool HasError
    {
        get
        {
            var @this = this;

            var hasError = !string.IsNullOrEmpty(@this.GetPropertyError(nameof(Text)));

            return hasError;
        }
    }

    /// <summary>
    /// Gets editor result.
    /// </summary>
    public ConfirmChoice Result
    {
        get
        {
            var @this = this;

            var result = @this.m_result;

            return result;
        }

        set
        {
            this.m_result = value;
        }
    }

    /// <summary>
    /// Gets or sets closing controller.
    /// </summary>
    public Action? CloseAction
    {
        get
        {
            var @this = this;

            var closeAction = @this.m_closeAction;

            return closeAction;
        }

        set
        {
            this.m_closeAction = value;
        }
    }

    /// <summary>
    /// Applies modification and closes editor.
    /// </summary>
    /// <param name="obj"></param>
    private void OnOk(object? obj)
    {
        this.Result = ConfirmChoice.Ok;
        Action? closeAction = this.CloseAction;
        closeAction?.Invoke();
    }

    /// <summary>
    /// Returns value indicating whether can apply editor.
    /// </summary>
    /// <param name="obj"></param>
    private bool CanOk(object? obj)
    {
        var @this = this;

        var canApply = !@this.HasError;

        return canApply;
    }

    /// <summary>
    /// Closes editor without changes.
    /// </summary>
    /// <param name="obj"></param>
    private void OnCancel(object? obj)
    {
        this.Result = ConfirmChoice.Cancel;
        Action? closeAction = this.CloseAction;
        closeAction?.Invoke();
    }
}
