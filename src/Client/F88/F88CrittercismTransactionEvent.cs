/*
 * ScriptableObject message describing one transaction step: a name, a state, an action source, an
 * int value and a flag for whether that value is to be set. Each property has a protected setter
 * over a serialized private field. Outside code can therefore read the values but not write them,
 * and it fills them through the static factory. The factory makes the instance with
 * ScriptableObject.CreateInstance and copies the arguments in.
 */
using UnityEngine;

namespace RENNOTIA.Client.F88
{
    public class F88CrittercismTransactionEvent : ScriptableObject
    {                  
		public string TransactionName
        {
            get { return m_transactionName; }
            protected set { m_transactionName = value; }
        }
        /// <summary>
        /// Serialized private fields let Unity store the values while the protected setters limit
        /// who can write them.
        /// </summary>
        [SerializeField]
        private string m_transactionName;

        public TransactionStates State
        { 
			get {return m_state; }
            protected set { m_state = value; }
        }
        [SerializeField]
        private TransactionStates m_state;

        public int Value
        {
            get { return m_Value; }
            protected set { m_Value = value; }
        }
        [SerializeField]
        private int m_Value;

        public eActionSourceType ActionSourceType
        {
            get { return m_ActionSourceType; }
            protected set { m_ActionSourceType = value; }
        }
        [SerializeField]
        private eActionSourceType m_ActionSourceType;

        public bool SetTransactionValue
        {
            get { return m_SetTransactionValue; }
            protected set { m_SetTransactionValue = value; }
        }
        [SerializeField]
        private bool m_SetTransactionValue;

        /// <summary>
        /// Value defaults to -1 and the flag to false, so CreateInstance("load", state, source)
        /// gives Value -1 with SetTransactionValue off.
        /// </summary>
        public static F88CrittercismTransactionEvent CreateInstance(string transactionName, TransactionStates state, eActionSourceType actionSourceType, bool setTransactionValue = false, int value = -1)
        {
            F88CrittercismTransactionEvent instance = F88CrittercismTransactionEvent.CreateInstance<F88CrittercismTransactionEvent>();

            instance.TransactionName = transactionName;
            instance.State           = state;
			instance.Value           = value;
            instance.SetTransactionValue = setTransactionValue;
            instance.ActionSourceType = actionSourceType;

            return instance;
        }
    }
}
