using System;
namespace Belrolio.Model
{
    public partial class ProductBase
    {
    }
}
