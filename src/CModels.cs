using System.Collections.Specialized;

namespace BMDS20
{
    /// <summary>
    /// Values by key, kept in the order they were added.
    /// </summary>
    public class CModels<K, V> where V : class
    {
        private OrderedDictionary models = new OrderedDictionary();

        public void addModel(K key, V value)
        {
            models[key] = value;
        }

        /// <summary>
        /// Null when there is no value for the key.
        /// </summary>
        public V getModel(K key)
        {
            return (V)models[key];
        }

        public int getLength()
        {
            return models.Count;
        }

        public void deleteModels()
        {
            models.Clear();
        }

        public object[] getNames()
        {
            object[] names = new object[models.Count];
            models.Keys.CopyTo(names, 0);
            return names;
        }
    }
}
