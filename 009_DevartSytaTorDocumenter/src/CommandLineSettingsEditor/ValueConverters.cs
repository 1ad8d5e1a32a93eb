/*
 * Binds the command-line settings editor to the documenter's parameters. Each converter reads one
 * property from the model's Parameters, cast to DocumenterCommandLineParameters, and writes an
 * edited value back to it. Converters that also implement IAttributeDialogValueConverter let the
 * editor fill the value from a file or folder picker through the shared CmdSettingsEditorUtils
 * helpers, and pass back the helper's result and out value unchanged. Every method expects
 * model.Parameters to be a DocumenterCommandLineParameters; any other type makes the cast throw
 * InvalidCastException.
 */
using Devart.SytaTor.Documenter.ConsoleMode;
using Devart.SytaTor.UI.CommandLineSettingsEditor;
using Devart.SytaTor.UI.CommandLineSettingsEditor.Interfaces;

using static Devart.SytaTor.UI.CommandLineSettingsEditor.CmdSettingsEditorUtils;


namespace Devart.SytaTor.Documenter.CommandLineSettingsEditor
{
    /// <summary>
    /// Edits the DocLogo value, which can also be picked from a file dialog limited to images.
    /// </summary>
    public class DocLogoKeyAttributeDialogValueConverter : IAttributeDialogValueConverter, IAttributeValueConverter
    {
        public bool GetDialogValue(out object newValue, CmdEditorBuilderModel model)
        {
            var parameters = (DocumenterCommandLineParameters)model.Parameters;
            // The filter uses the description|patterns form with two pairs, so the picker offers
            // an image entry (jpg, jpeg, png) and an All files entry.
            var filter = "Image Files(*.jpg;*.jpeg;*.png)|*.jpg;*.jpeg;*.png|All files (*.*)|*.*";

            return GetOpenFileDialogValue(out newValue, parameters.ProjFile, filter);
        }

        public object GetValueFromModel(CmdEditorBuilderModel model)
        {
            return ((DocumenterCommandLineParameters)model.Parameters).DocLogo;
        }

        /// <summary>
        /// The as cast stores null for any non-string value instead of throwing, so a cleared value
        /// leaves DocLogo null.
        /// </summary>
        public void SetValueToModel(CmdEditorBuilderModel model, object value)
        {
            ((DocumenterCommandLineParameters)model.Parameters).DocLogo = value as string;
        }
    }

    public class PathAttributeDialogValueConverter : IAttributeDialogValueConverter, IAttributeValueConverter
    {
        public bool GetDialogValue(out object newValue, CmdEditorBuilderModel model)
        {
            var parameters = (DocumenterCommandLineParameters)model.Parameters;
            // Picks a folder rather than a file; the current Path value is passed to the helper
            // along with the out value.
            return GetFolderBrowserDialogValue(out newValue, parameters.Path);
        }

        public object GetValueFromModel(CmdEditorBuilderModel model)
        {
            return ((DocumenterCommandLineParameters)model.Parameters).Path;
        }

        public void SetValueToModel(CmdEditorBuilderModel model, object value)
        {
            ((DocumenterCommandLineParameters)model.Parameters).Path = value as string;
        }
    }

    public class OutputAttributeDialogValueConverter : IAttributeValueConverter
    {
        public object GetValueFromModel(CmdEditorBuilderModel model)
        {
            return ((DocumenterCommandLineParameters)model.Parameters).Output;
        }

        /// <summary>
        /// This direct cast throws InvalidCastException for a non-string value, unlike the as casts
        /// used by the path converters; null still passes through.
        /// </summary>
        public void SetValueToModel(CmdEditorBuilderModel model, object value)
        {
            ((DocumenterCommandLineParameters)model.Parameters).Output = (string)value;
        }
    }

    public class ProjFileKeyAttributeDialogValueConverter : IAttributeDialogValueConverter, IAttributeValueConverter
    {
        public bool GetDialogValue(out object newValue, CmdEditorBuilderModel model)
        {
            var parameters = (DocumenterCommandLineParameters)model.Parameters;
            // Expands to "(*.ddoc) | *.ddoc": a single description|pattern pair that restricts the
            // picker to .ddoc project files.
            var filter = string.Format("(*{0}) | *{0}", ".ddoc");

            return GetOpenFileDialogValue(out newValue, parameters.ProjFile, filter);
        }

        public object GetValueFromModel(CmdEditorBuilderModel model)
        {
            return ((DocumenterCommandLineParameters)model.Parameters).ProjFile;
        }

        public void SetValueToModel(CmdEditorBuilderModel model, object value)
        {
            ((DocumenterCommandLineParameters)model.Parameters).ProjFile = value as string;
        }
    }

    public class AuthorAttributeValueConverter : IAttributeValueConverter
    {
        public object GetValueFromModel(CmdEditorBuilderModel model)
        {
            return ((DocumenterCommandLineParameters)model.Parameters).Author;
        }

        public void SetValueToModel(CmdEditorBuilderModel model, object value)
        {
            ((DocumenterCommandLineParameters)model.Parameters).Author = (string)value;
        }
    }

    public class CopyrightAttributeValueConverter : IAttributeValueConverter
    {
        public object GetValueFromModel(CmdEditorBuilderModel model)
        {
            return ((DocumenterCommandLineParameters)model.Parameters).Copyright;
        }

        public void SetValueToModel(CmdEditorBuilderModel model, object value)
        {
            ((DocumenterCommandLineParameters)model.Parameters).Copyright = (string)value;
        }
    }

    public class CreatedAttributeValueConverter : IAttributeValueConverter
    {
        public object GetValueFromModel(CmdEditorBuilderModel model)
        {
            return ((DocumenterCommandLineParameters)model.Parameters).Created;
        }
        /// <summary>
        /// Created is stored as text exactly as entered; no date parsing happens here.
        /// </summary>
        public void SetValueToModel(CmdEditorBuilderModel model, object value)
        {
            ((DocumenterCommandLineParameters)model.Parameters).Created = (string)value;
        }
    }
}
