namespace Shared.Model.Infra
{
    /// <summary>
    /// Signature of ModelUpdateDelegate
    /// </summary>
    public delegate void ModelUpdateDelegate();
}
