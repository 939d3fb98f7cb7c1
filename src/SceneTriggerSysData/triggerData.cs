/*
 * Builds a runtime trigger record from one row of the scene-trigger table, looked up by id through
 * the resource system. The row's values are copied into public fields, together with the pass,
 * batch and transform the caller supplies. Timing values are rescaled, and two control codes
 * become boolean flags.
 */
using System.Collections.Generic;
using UnityEngine;
using zenrelin;

namespace SceneTriggerSysData
{
    public class TriggerData
    {
        /// <summary>
        /// Start and end event types are copied in the row's order; if no row is found, both lists
        /// stay empty.
        /// </summary>
        public List<int> m_animStartTypeList = new List<int>();
        public List<int> m_animEndTypeList = new List<int>();

        public int m_id;
        public string m_name;
        public int m_pass;
        public int m_batch;
        public string m_tag;
        public int m_type;
        public int m_condition;
        public string m_animName;
        public string m_animNode;
        public float m_animFxStartTime;
        public string m_animFxName;
        public int m_removeTriggerId;
        public string m_cameraName;
        public Transform m_trans;
        public float m_camDeltaHeight;
        public bool m_skipPlayAnimStartEvent;
        public bool m_skipPlayAnimEndEvent;
        public float m_delayTriggerTime;
        public int m_cameraAngle;
        public int m_cameraAngleType;
        public int m_cameraAngleSpeed;
        public string m_effectName;
        public int m_param0;
        public int m_param1;



        public TriggerData(int id, int pass, int batch, Transform trans)
        {
            ResSceneTrigger entry = (ResSceneTrigger)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResSceneTriggerList>(id);
            // With no row for this id the constructor stops here, so every field keeps its
            // default: numbers 0, strings null, and m_trans null even though a transform was
            // passed in.
            if (entry == null)
            {
                return;
            }

            m_id = entry.ID;
            m_name = entry.name;
            m_tag = entry.tag;
            m_type = entry.type;
            m_condition = entry.condition;
            m_animName = entry.animName;
            // Pass and batch come from the caller, not from the table row.
            m_pass = pass;
            m_batch = batch;
            m_animNode = entry.animNode;
            // The table time is multiplied by Constants.TIME_RATIO, and m_delayTriggerTime below
            // is scaled the same way.
            m_animFxStartTime = entry.animFxStartTime * Constants.TIME_RATIO;
            m_animFxName = entry.animFxName;
            m_removeTriggerId = entry.removeTrigerId;
            m_cameraName = entry.cameraName;
            m_camDeltaHeight = entry.camDeltaHeight;
            m_cameraAngle = entry.camAngle;
            m_cameraAngleType = entry.camAngleType;
            m_cameraAngleSpeed = entry.camAngleSpeed;
            m_effectName = entry.effectName;
            m_param0 = entry.param0;
            m_param1 = entry.param1;
            m_animStartTypeList.Clear();
            m_animStartTypeList.AddRange(entry.startEvent);
            m_animEndTypeList.Clear();
            m_animEndTypeList.AddRange(entry.endEvent);
            m_trans = trans;
            // Only a control code of exactly 1 sets the skip flag; 0, 2 or any other value leaves
            // it false.
            m_skipPlayAnimStartEvent = (entry.animStartCtl == 1) ? true : false;
            m_skipPlayAnimEndEvent = (entry.animEndCtl == 1) ? true : false;
            m_delayTriggerTime = entry.delayTriggerTime * Constants.TIME_RATIO;
        }
    }
}
