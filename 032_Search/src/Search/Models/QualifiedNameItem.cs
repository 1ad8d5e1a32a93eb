/*
 * Pairs a schema-qualified name with a Windows Forms check state, so the item can be ticked in a
 * list.
 */
using System.Windows.Forms;

namespace Search.Models
{
 internal class QualifiedNameItem
 {
  private CheckState checkState;
  private string qualifiedName;
  public QualifiedNameItem(string schema, string name)
  {
   SetCheckState(CheckState.Checked);
   // Joins with a dot: schema "dbo" and name "T" give "dbo.T"; a null part formats as empty.
   SetQualifiedName(string.Format("{0}.{1}", schema, name));
  }

  public CheckState GetCheckState() { return checkState; }
  public void SetCheckState(CheckState value) { checkState = value; }
  public string GetQualifiedName() { return qualifiedName; }
  private void SetQualifiedName(string value) { qualifiedName = value; }
 }
}
