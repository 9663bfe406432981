-- The user a sequential approval last notified, read by the approval services.
ALTER TABLE "Activity_Approval_Detail" ADD COLUMN IF NOT EXISTS "NotifiedSequentialUser" text NULL;
