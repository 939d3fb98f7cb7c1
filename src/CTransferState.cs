/*
 * A finite state machine over an enum-like state type. Transitions are registered per source
 * state, or for any state, and each pairs an input to match, a target state and an optional guard
 * delegate. InputData tries the current state's entries in registration order, then the any-state
 * entries, and stops at the first that moves. Matching relies on the Equals overrides of the input
 * subclasses below. Inputs fed in while a transition is running are queued and replayed
 * afterwards.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.Collections;

public class TransferStateInput { }
class TransferStateEntry<T>
{
    public TransferStateInput input;
    public T dstState;
    public TransferStateBaseTransfer<T> transfer;
}

public class TransferState<T> where T : struct , IComparable , IConvertible
{
    /// <summary>
    /// Per-state transition lists, each holding TransferStateEntry objects in registration order.
    /// </summary>
    Dictionary<T, ArrayList> m_map;
    List<TransferStateInput> m_delayInputs = new List<TransferStateInput>();
    /// <summary>
    /// Transitions usable from any state, tried only after every entry for the current state has
    /// failed.
    /// </summary>
    ArrayList m_allList;
    public T m_curState;
    public StateTransfer<T> m_transfer = null;

    bool m_inTransfer = false;
    public TransferState(T initState)
    {
        m_map = new Dictionary<T, ArrayList>();        
        m_allList = new ArrayList();
        m_curState = initState;
    }
    public void addTransfer(T curState , TransferStateInput input , T dstState , TransferStateBaseTransfer<T> transfer)
    {
        TransferStateEntry<T> entry = new TransferStateEntry<T>();
        entry.dstState = dstState;
        entry.input = input;
        entry.transfer = transfer;

        ArrayList list;
        if (m_map.ContainsKey(curState))
        {
            list = m_map[curState];
        }
        else
        {
            list = new ArrayList();
            m_map[curState] = list;
        }

        list.Add(entry);
    }

    public void addTransferAll(TransferStateInput input, T dstState, TransferStateBaseTransfer<T> transfer)
    {
        TransferStateEntry<T> entry = new TransferStateEntry<T>();
        entry.dstState = dstState;
        entry.input = input;
        entry.transfer = transfer;
        m_allList.Add(entry);
    }

    bool transfer(System.Object e, TransferStateInput input)
    {
        TransferStateEntry<T> entry = e as TransferStateEntry<T>;
        bool bTransfer = false;
        // A null entry input matches any input; otherwise the registered input's Equals decides,
        // so matching depends on the input subclass.
        if (entry.input == null || entry.input.Equals(input))
        {
            if (entry.transfer != null)
            {
                // The guard gets the current state, the input and the target, and can veto the
                // move by returning false; with no guard the move happens.
                bTransfer = entry.transfer(m_curState, input, entry.dstState);
            }
            else
            {
                bTransfer = true;
            }

            if (bTransfer)
            {
                T oldState = m_curState;
                // The state changes before m_transfer is notified, so the listener already sees
                // the new state.
                m_curState = entry.dstState;
                if(m_transfer != null)
                {
                    m_transfer(oldState, entry.dstState);
                }
            }
        }
        return bTransfer;
    }

    public void InputData(TransferStateInput input)
    {
        // Inputs that arrive while a transition runs, e.g. fed in by a guard or listener, are
        // queued instead of nesting.
        if(m_inTransfer)
        {
            m_delayInputs.Add(input);
            return;
        }

        m_inTransfer = true;
        try
        {
            bool bTransfer = false;
            if (m_map.ContainsKey(m_curState))
            {
                ArrayList list = m_map[m_curState];
                for (int i = 0; i < list.Count; ++i)
                {
                    bTransfer = transfer(list[i], input);
                    if (bTransfer)
                        break;
                }
            }

            if (!bTransfer)
            {
                for (int i = 0; i < m_allList.Count; ++i)
                {
                    bTransfer = transfer(m_allList[i], input);
                    if (bTransfer)
                        break;
                }
            }
        }
        finally
        {
            m_inTransfer = false;
            if(m_delayInputs.Count > 0)
            {
                // Queued inputs are replayed one at a time in arrival order; each replay's own
                // finally picks up the next.
                TransferStateInput input1 = m_delayInputs[0];
                m_delayInputs.RemoveAt(0);
                this.InputData(input1);
            }
        }

    }

    public void clearDelayInput()
    {
        m_delayInputs.Clear();
    }

    public static bool operator == (TransferState<T> r , TransferState<T> l)
    {
        // Casting to object forces reference comparison here, so two nulls are equal and one null
        // is not.
        if((object)r == null || (object)l == null)
            return r == (object)l;
        return (r.m_curState.Equals(l.m_curState));
    }

    public static bool operator == (TransferState<T> r , T l)
    {
        if ((object)r == null)
            return false;
        return (r.m_curState.Equals(l));
    }

    public static bool operator !=(TransferState<T> r, TransferState<T> l)
    {
        if ((object)r == null || (object)l == null)
            return r != (object)l;
        return !(r.m_curState.Equals(l.m_curState));
    }

    public static bool operator !=(TransferState<T> r, T l)
    {
        if ((object)r == null)
            return true;
        return !(r.m_curState.Equals(l));
    }




    public override bool Equals(object o)
    {
        // Equality and hash depend only on the current state, not on the registered transitions.
        if (!(o is TransferState<T>))
            return false;
        TransferState<T> tr = (TransferState<T>)o;
        return m_curState.Equals(tr.m_curState);
    }

    public override int GetHashCode()
    {
        return m_curState.GetHashCode();
    }
}

public class TransferStateInputEnum<T> : TransferStateInput where T : struct, IComparable
{
    T m_event;
    public TransferStateInputEnum(T eEvent)
    {
        m_event = eEvent;
    }

    public override bool Equals(object obj)
    {
        if (obj is TransferStateInputEnum<T>)
        {
            TransferStateInputEnum<T> input = obj as TransferStateInputEnum<T>;
            return m_event.Equals(input.m_event);
        }
        return false;
    }

    public override int GetHashCode()
    {
        return m_event.GetHashCode();
    }
}

public class TransferStateInputData : TransferStateInput
{
    public CNetConnectionMsg m_nmsg;
    public TransferStateInputData(CNetConnectionMsg nmsg)
    {
        m_nmsg = nmsg;
    }

    public override bool Equals(object obj)
    {
        // Any data input equals any other, so a registered data input matches every incoming
        // message.
        return obj is TransferStateInputData;
    }

    public override int GetHashCode()
    {
        return 0;
    }
}

public class TransferStateInputCmdMsg<CT, PT> : TransferStateInput where PT : IExtensible
{
    public PT m_sMsg;
    CT m_eCmd;
    public TransferStateInputCmdMsg(CT cmd, PT data)
    {
        m_eCmd = cmd;
        m_sMsg = data;
    }

    public TransferStateInputCmdMsg(CT cmd)
    {
        m_eCmd = cmd;
    }

    public override bool Equals(object obj)
    {
        TransferStateInputCmdMsg<CT, PT> p = obj as TransferStateInputCmdMsg<CT, PT>;
        if (p == null)
            return false;
        // Only the command is compared; the payload is ignored.
        return m_eCmd.Equals(p.m_eCmd);
    }

    public override int GetHashCode()
    {
        return m_eCmd.GetHashCode();
    }
}

public class TransferStateInputMsg<PT> : TransferStateInput
{
    public PT m_sMsg;
    public TransferStateInputMsg(PT data)
    {
        m_sMsg = data;
    }
    public TransferStateInputMsg( )
    {
    }

    public override bool Equals(object obj)
    {
        // Matches any message input of the same payload type, whatever its content.
        return (obj is TransferStateInputMsg<PT>);
    }

    public override int GetHashCode()
    {
        return 0;
    }
}
