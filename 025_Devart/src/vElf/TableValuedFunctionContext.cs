/*
 * Context that adds table-valued function declarations on top of what its kEKB base registers.
 */
using Devart.SytaTor.SqlComplete;
using Devart.SytaTor.DeclarationRepository;

namespace vElf {
  internal class TableValuedFunctionContext : kEKB
  {
    public TableValuedFunctionContext(CodeContexts dbSchema)
      : base(dbSchema)
    {
      this.AddType(DeclarationType.TableValuedFunction);
    }
  }
}
