using System;
using System.Drawing;

namespace PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common
{
    /// <summary>
    /// Klasa modelująca ikonę zapisaną w kolekcji, używana podczas ładowania zdefiniowanych w aplikacji ikon do całej kolekcji.
    /// Obiekt kolekcji ikon wykorzystywany jest do wyświetlania ikon w kontenerach.
    /// </summary>
    public class ImageCollectionItem
    {
        #region Properties

        /// <summary>
        /// Właściwość obrazu.
        /// </summary>
        public Image Image { get; private set; }

        /// <summary>
        /// Właściwość nazwy.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Właściwość typu źródła.
        /// </summary>
        public Type ResourceType { get; private set; }

        /// <summary>
        /// Właściwość indeksu.
        /// </summary>
        public int Index { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Zmienna typu <see cref="ImageCollectionItem"/> inicjalizowana na podstawie przekazanych zmiennych.
        /// </summary>
        /// <param name="image">Obraz.</param>
        /// <param name="name">Nazwa operacji.</param>
        /// <param name="index">Indeks operacji.</param>
        public ImageCollectionItem(Image image, string name, Type resourceType, int index)
        {
            // All setters are private, so an item keeps these values for its whole life. Index is
            // stored as passed, and nothing here checks it against the size of any collection.
            Image = image;
            Name = name;
            // ResourceType records which resources class the image belongs to. The three-argument
            // constructor sets it to this assembly's Properties.Resources.
            ResourceType = resourceType;
            Index = index;
        }

        /// <summary>
        /// Zmienna typu <see cref="ImageCollectionItem"/> inicjalizowana na podstawie przekazanych zmiennych.
        /// </summary>
        /// <param name="image">Obraz.</param>
        /// <param name="name">Nazwa operacji.</param>
        /// <param name="index">Indeks operacji.</param>
        public ImageCollectionItem(Image image, string name, int index)
           : this(image, name, typeof(Properties.Resources), index)
        {
        }

        #endregion

    }
}
