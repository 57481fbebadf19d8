/*
 * Holds the slot game ids authored in a Resources asset and exposes them as a list of ints,
 * together with the request types used to download and load a slot game by id. The asset is loaded
 * through a lazy static Instance. Its id list is built lazily from the serialized array, dropping
 * zero ids and duplicates. Add and Remove change only that built list, while position-based edits
 * and Clear throw. The request classes come in pairs: one built through a CreateInstance factory
 * and a plain object built by its constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using RENNOTIA.Client;
using UnityEngine;
using System.Linq;
using System.Xml.Serialization;
using SyneMex.DataDefinition;
using SyneMex.Logic;

namespace RENNOTIA
{
    public class SGSlotGameDefinitions : ScriptableObject, IList<int>
    {
        // NOTE:    This should not be JsonProperty since SGSlots needs it from a resource.
        // If this were a JsonProperty then it would be serialized to the server when we wanted to
        // save our game.
            [SerializeField]
        protected int[] m_slots;

        public int[] Slots
        {
            get { return m_slots; }
        }

        private List<int> m_lookup = null;

        private List<int> Lookup
        {
            get
            {
                if (null == m_lookup)
                    InitLookup();

                return m_lookup;
            }
        }

        /// <summary>
        /// Rebuilds the list from m_slots: [3,0,7,3] gives [3,7], skipping 0, the
        /// InternalDefinitions default, and warning on the second 3. m_lookup is assigned first, so
        /// the Lookup calls inside the loop use the list being built.
        /// </summary>
        void InitLookup()
        {
            m_lookup = new List<int>();
            if ( null == Slots )
                return;
            foreach (int id in Slots)
            {
                if ( id == (int)default(SGSlotGameBaseDefinitions.InternalDefinitions) )
                    continue;

                if (Lookup.Contains(id) == false)
                    Lookup.Add(id);
                else
                    Debug.LogWarning("Found two or more slot definition with the same id '" + id + "'.   Skipping \"" + id);
            }
        }

        #region SINGLETON
            static SGSlotGameDefinitions _instance = null;
            public static SGSlotGameDefinitions Instance
            {
                get {
                    // If the asset is missing or not of this type, _instance stays null and every
                    // access tries the load again.
                    if (_instance == null)
                        CreateSingleton();
                    return _instance;
                }
            }
            
            static void CreateSingleton()
            {
                lock(_lock)
                {
                    _instance = Resources.Load("SlotGameDefinitions") as SGSlotGameDefinitions;
                }
            }
            
            /// <summary>
            /// After Release, the next Instance access loads the asset again.
            /// </summary>
            public static void Release()
            {
                lock(_lock)
                {
                    if (_instance != null)
                    {
                        _instance = null;
                    }
                }
            }
            
            private static object _lock = new object();
        #endregion
    
        #region IList<int> Members

        /// <summary>
        /// Add and Remove change only the lookup list and never m_slots, so the next OnValidate
        /// rebuild drops these changes. Add does not check for duplicates.
        /// </summary>
        public void Add(int value)
        {
            Lookup.Add(value);
        }

        public bool Contains(int key)
        {
            return Lookup.Contains(key);
        }

        public bool Remove(int key)
        {
            return Lookup.Remove(key);
        }

        public int IndexOf(int item)
        {
            return Lookup.IndexOf(item);
        }

        public void Insert(int index, int item)
        {
            throw new SGException("Cannot insert Slot Game Definition this way, please add them in Resources/SlotGameDefinitions");
        }

        public void RemoveAt(int index)
        {
            throw new SGException("Cannot remove Slot Game Definition this way, please remove them in Resources/SlotGameDefinitions");
        }

        /// <summary>
        /// The key is a position in the lookup list, not a slot id: with lookup [3,7], this[1] is
        /// 7.
        /// </summary>
        public int this[int key]
        {
            get
            {
                return Lookup[key];
            }
            set
            {
                throw new SGException("Cannot set Slot Game Definition this way, please author them in Resources/SlotGameDefinitions");
            }
        }

        #endregion

        #region IEnumerable<int> Members

        public IEnumerator GetEnumerator()
        {
            return Lookup.GetEnumerator();
        }

        IEnumerator<int> IEnumerable<int>.GetEnumerator()
        {
            return Lookup.GetEnumerator();
        }

        #endregion

        #region ICollection<int> Members

        public void Clear()
        {
            throw new SGException("Cannot Clear Slot Game Definition this way, please remove them in Resources/SlotGameDefinitions");
        }

        public void CopyTo(int[] array, int arrayIndex)
        {
            Lookup.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return Lookup.Count; }
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        #endregion

        /// <summary>
        /// Unity calls this in the editor when the asset loads or changes, so the lookup follows
        /// edits to m_slots.
        /// </summary>
        protected void OnValidate()
        {
            InitLookup();
        }
    }
}
namespace RENNOTIA.Client
{
    public class SGSlotGameDownloadRequest : SGAsyncRequest, ISGSlotGameDownloadRequest
    {
        [SerializeField]
        private int m_id;
        public int ID 
        {
            get { return m_id; }
            protected set { m_id = value;}
        }

        /// <summary>
        /// Sets ID after creating the request through the inherited generic CreateInstance.
        /// </summary>
        public static SGSlotGameDownloadRequest CreateInstance( int id )
        {
            SGSlotGameDownloadRequest request = CreateInstance<SGSlotGameDownloadRequest>();
            request.ID = id;
            return request;
        }
    }

    public class SGSlotGameDownloadRequestObject : SGAsyncRequestObject, ISGSlotGameDownloadRequest
    {
        [SerializeField]
        private int m_id;
        public int ID 
        {
            get { return m_id; }
            protected set { m_id = value;}
        }

        public SGSlotGameDownloadRequestObject( int id )
        {
            ID = id;
        }
    }
    
    public abstract class SGSlotGameLoadRequest : SGAsyncRequest, ISGSlotGameLoadRequest
    {
        [SerializeField]
        public int m_id;
        public virtual int ID
        {
            get { return m_id; }
            protected set { m_id = value; }
        }

        [SerializeField]
        public bool m_simulation;
        public virtual bool Simulation
        {
            get { return m_simulation; }
            protected set { m_simulation = value; }
        }

        /// <summary>
        /// Generic factory that lets a derived load request type get its ID and Simulation flag
        /// after creation; Simulation defaults to false.
        /// </summary>
        public static T CreateInstance<T>( int id, bool simulation = false ) where T : SGSlotGameLoadRequest
        {
            T request = CreateInstance<T>();
            request.ID = id;
            request.Simulation = simulation;
            return request;
        }

        /// <summary>
        /// Derived load requests supply these values, while the object variant below takes them in
        /// its constructor.
        /// </summary>
        public abstract long Credits { get; }
        public abstract long DefaultBet { get; }
        public abstract long[] BetAmounts { get; }
    }

    public class SGSlotGameLoadRequestObject : SGAsyncRequestObject, ISGSlotGameLoadRequest
    {
        public int ID { get; protected set; }
        public bool Simulation { get; protected set; }
        public long Credits { get; protected set; }
        public long DefaultBet { get; protected set; }
        public long[] BetAmounts { get; protected set; }

        public SGSlotGameLoadRequestObject(int id, long credits, long defaultBet, long[] betAmounts, bool simulation = false)
        {
            ID = id;
            Credits = credits;
            DefaultBet = defaultBet;
            BetAmounts = betAmounts;
            Simulation = simulation;
        }
    }
}
