-- A schedule points at one Scheduler_* row through Scheduler_ID (by Scheduler_Type), so the
-- constraint to Scheduler_Yearly that the tenant model creates is lifted on a new tenant database.
ALTER TABLE "WF_Schedule" DROP CONSTRAINT IF EXISTS "FK_WF_Schedule_Scheduler_Yearly";
