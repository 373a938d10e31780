namespace BMDS20
{
    /// <summary>
    /// A remembered column's value and state.
    /// </summary>
    public class CColAttr<T>
    {
        public T Value { get; set; }
        public T State { get; set; }
    }
}
